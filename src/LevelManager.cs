/*
 * Builds a static table of twenty levels in Awake, each giving how many one-, two- and three-ball
 * thieves it holds, next to static settings for the current level and the score per thief type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour {
    public static IDictionary<int, Level> LevelData = new Dictionary<int, Level>();
    public static int CurLevel = 1; //当前游戏关卡，可修改
    public static int DaozeiDefen1 = 10; //消灭1个盗贼，获得分数，可修改
    public static int DaozeiDefen2 = 20;  //消灭2个盗贼，获得分数，可修改
    public static int DaozeiDefen3 = 30;  //消灭3个盗贼，获得分数，可修改

    // Use this for initialization
    void Awake () {
        initData();
    }

    
    public void initData()
    {
        // id，1球、2球、3球盗贼数量
        addData(1, 3, 0, 0); 
        addData(2, 4, 0, 0);
        // Level 3 gets three one-ball thieves and one two-ball thief and is stored under key 2.
        addData(3, 3, 1, 0);
        addData(4, 2, 2, 0);
        addData(5, 2, 1, 1);
        addData(6, 0, 4, 0);
        addData(7, 3, 0, 2);
        addData(8, 1, 2, 2);
        addData(9, 0, 2, 3);
        addData(10, 0, 0, 5);
        addData(11, 2, 1, 3);
        addData(12, 1, 2, 3);
        addData(13, 1, 1, 4);
        addData(14, 0, 2, 4);
        addData(15, 0, 1, 5);
        addData(16, 0, 0, 6);
        addData(17, 2, 1, 4);
        addData(18, 1, 2, 4);
        addData(19, 2, 2, 4);
        addData(20, 1, 2, 5);
    }

    public void addData(int id, int daozei1, int daozei2, int daozei3)
    {
        // Keys are stored zero-based, so level 1 lands under key 0 and level 20 under key 19.
        id = id-1;
        Level l = new Level();
        l.daozei_1qiu_num = daozei1;
        l.daozei_2qiu_num = daozei2;
        l.daozei_3qiu_num = daozei3;

        // Dictionary.Add throws on a repeated key, and LevelData is static, so running initData a
        // second time throws at the first entry.
        LevelData.Add(id, l);
    }

    public class Level
    {
        public int daozei_1qiu_num;
        public int daozei_2qiu_num;
        public int daozei_3qiu_num;
    }
}
