/*
 * Holds twelve pools of LGobject entries, a tops pool and eleven numbered room pools, plus three
 * public strings (backgroundString, musicString, planetName). Callers fill a pool with its
 * addRoomTo method and later draw one entry at random with the matching getRandom method, so adds
 * must come before any draw from that pool. Every pool is created empty in the constructor, and
 * nothing here removes or clears entries, so the same object can be drawn again and again.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlanetData : FNode
{
    public string backgroundString = "";
    public string musicString = "";
    public string planetName = "";

    /// <summary>
    /// Each pool is a plain list, so adding the same object twice doubles its chance of being
    /// drawn.
    /// </summary>
    private List<LGobject> room1;
    private List<LGobject> room2;
    private List<LGobject> room3;
    private List<LGobject> room4;
    private List<LGobject> room5;
    private List<LGobject> room6;
    private List<LGobject> room7;
    private List<LGobject> room8;
    private List<LGobject> room9;
    private List<LGobject> room10;
    private List<LGobject> room11;
    private List<LGobject> tops;

    /// <summary>
    /// Allocates every pool up front so the add methods never meet a null list.
    /// </summary>
    public PlanetData()
    {
        this.room1 = new List<LGobject>();
        this.room2 = new List<LGobject>();
        this.room3 = new List<LGobject>();
        this.room4 = new List<LGobject>();
        this.room5 = new List<LGobject>();
        this.room6 = new List<LGobject>();
        this.room7 = new List<LGobject>();
        this.room8 = new List<LGobject>();
        this.room9 = new List<LGobject>();
        this.room10 = new List<LGobject>();
        this.room11 = new List<LGobject>();
        this.tops = new List<LGobject>();
    }

    public void addRoomToTops(LGobject ob)
    {
        this.tops.Add(ob);
    }

    public void addRoomToRoom1(LGobject ob)
    {
        this.room1.Add(ob);
    }

    public void addRoomToRoom2(LGobject ob)
    {
        this.room2.Add(ob);
    }

    public void addRoomToRoom3(LGobject ob)
    {
        this.room3.Add(ob);
    }

    public void addRoomToRoom4(LGobject ob)
    {
        this.room4.Add(ob);
    }

    public void addRoomToRoom5(LGobject ob)
    {
        this.room5.Add(ob);
    }

    public void addRoomToRoom6(LGobject ob)
    {
       this.room6.Add(ob);
    }

    public void addRoomToRoom7(LGobject ob)
    {
       this.room7.Add(ob);
    }

    public void addRoomToRoom8(LGobject ob)
    {
       this.room8.Add(ob);
    }

    public void addRoomToRoom9(LGobject ob)
    {
       this.room9.Add(ob);
    }

    public void addRoomToRoom10(LGobject ob)
    {
       this.room10.Add(ob);
    }

    public void addRoomToRoom11(LGobject ob)
    {
       this.room11.Add(ob);
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so index runs from 0 to Count-1;
    /// with three tops, for example, index is 0, 1 or 2. On an empty list it returns 0 and the
    /// indexer throws, so at least one entry must be added first.
    /// </summary>
    public LGobject getRandomTop()
    {
       int index = Random.Range(0, this.tops.Count);
       return this.tops[index];
    }

    /// <summary>
    /// Same draw as getRandomTop, applied to room1; the same non-empty precondition holds for this
    /// and for each numbered getter below.
    /// </summary>
    public LGobject getRandomRoom1()
    {
       int index = Random.Range(0, this.room1.Count);
       return this.room1[index];
    }

    public LGobject getRandomRoom2()
    {
       int index = Random.Range(0, this.room2.Count);
       return this.room2[index];
    }

    public LGobject getRandomRoom3()
    {
       int index = Random.Range(0, this.room3.Count);
       return this.room3[index];
    }

    public LGobject getRandomRoom4()
    {
       int index = Random.Range(0, this.room4.Count);
       return this.room4[index];
    }

    public LGobject getRandomRoom5()
    {
       int index = Random.Range(0, this.room5.Count);
       return this.room5[index];
    }

    public LGobject getRandomRoom6()
    {
       int index = Random.Range(0, this.room6.Count);
       return this.room6[index];
    }

    public LGobject getRandomRoom7()
    {
       int index = Random.Range(0, this.room7.Count);
       return this.room7[index];
    }

    public LGobject getRandomRoom8()
    {
       int index = Random.Range(0, this.room8.Count);
       return this.room8[index];
    }

    public LGobject getRandomRoom9()
    {
       int index = Random.Range(0, this.room9.Count);
       return this.room9[index];
    }

    public LGobject getRandomRoom10()
    {
       int index = Random.Range(0, this.room10.Count);
       return this.room10[index];
    }

    public LGobject getRandomRoom11()
    {
       int index = Random.Range(0, this.room11.Count);
       return this.room11[index];
    }
}
