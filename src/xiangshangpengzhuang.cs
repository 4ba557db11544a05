/*
 * Keeps a Rigidbody2D UI object bouncing inside named bounds. Touching "zuo" or "you" moves it to
 * the opposite side. "shang" and "xia" push it down and up with speed, and "qiang" pushes it away
 * vertically with qiangspeed. On contact with a "Daozei", whichever of the two is higher gets the
 * upward push.
 */
using UnityEngine;

public class xiangshangpengzhuang : MonoBehaviour
{
    /// <summary>
    /// Force for the "shang", "xia" and "Daozei" pushes. The smaller qiangspeed is used only for
    /// "qiang".
    /// </summary>
    private float speed = 14000;
    private float qiangspeed = 4000;
    
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "zuo")
        {
            // Wraps to the right using the screen width. For example, a width of 1080 and a
            // sizeDelta.x of 100 give a local x of 960. "you" sets local x to 100/2+20 = 70.
            float width = Screen.width;
            float xl = gameObject.GetComponent<RectTransform>().sizeDelta.x;
            width = width - xl -20;
            gameObject.transform.localPosition = new Vector3(width, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        }
        if (collision.gameObject.name == "you")
        {
            gameObject.transform.localPosition = new Vector3(gameObject.GetComponent<RectTransform>().sizeDelta.x / 2+20, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        }
        if (collision.gameObject.name == "shang")
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, -1, 0) * speed, ForceMode2D.Force);
        }
        if (collision.gameObject.name == "qiang")
        {
            if (gameObject.transform.position.y > collision.transform.position.y)
            {
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, 1, 0) * qiangspeed, ForceMode2D.Force);
                
            }
            else
            {
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, -1, 0) * qiangspeed, ForceMode2D.Force);
                
            }
        }
        if (collision.gameObject.name == "xia")
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, 1, 0) * speed, ForceMode2D.Force);
        }
        if (collision.gameObject.name.Contains("Daozei"))
        {
            // When this object is above, it is pushed up. Otherwise the Daozei, which is above, is
            // pushed up instead.
            if (gameObject.transform.position.y > collision.transform.position.y)
            {
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, 1, 0) * speed, ForceMode2D.Force);
            }
            else
            {
                collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(0, 1, 0) * speed, ForceMode2D.Force);
            }
        }
    }
}
