/*
 * Turns the Ver value chosen in the Inspector into the static isEnglish and isPhone flags in
 * Awake, so other scripts can read them without a reference.
 */
using UnityEngine;

public class VersionManager : MonoBehaviour
{
    public enum CurVersion
    {
       PhoneEng,
       PhoneZh,
       TVxxxx
    }

    public CurVersion Ver;

    public static bool isEnglish = false;

    public static bool isPhone = false;

    void Awake ()
    {
        // TVxxxx has no case, so both flags keep their prior values.
        switch (Ver)
        {
            case CurVersion.PhoneEng:
                isEnglish = true;
                isPhone = true;
                break;
            case CurVersion.PhoneZh:
                isEnglish = false;
                isPhone = true;
                break;
        }
    }

    private void Start()
    {
       
    }

}
