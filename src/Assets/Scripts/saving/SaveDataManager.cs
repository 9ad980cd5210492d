using System;
using System.Collections.Generic;
using UnityEngine;

using System.Xml;
using System.IO;

//API:
//varaible names and methods are generally self explanitory
//loadAllSaveFiles()- should be called at load to load all save file xml files into the manager
//getSaveFileInformationStrings(int fileNo) return a list of strings about each file based off the ints passed in
//getShipByFileNo(int) returns the ship by index so you can access all the name of the ship
//getCaptain(int fileNo) return the captain data from the string so you can access the captain firstname and lastname
//aSaveFileWasSelected(int fileNo) sets the current file you are looking at get into the data
//loadAllGuns() returns all the guns in the list
//loadandGenerateCrewmenData() returns a list of all the crewmen
public class SaveDataManager : FNode
{
    //opened load files
    public  static bool loadedSaveData = false; 
    /// <summary>
    /// In-memory documents for slots 1 to 3. They are replaced by loadSaveFilesData, clearSaveData
    /// and the save routines, and getSaveFileByNumber and currentSelectedSaveFile map slot numbers
    /// onto them; a slot that was never loaded is still null.
    /// </summary>
    private static XmlDocument saveFile1;
    private static XmlDocument saveFile2;
    private static XmlDocument saveFile3;
    /// <summary>
    /// Document for slot 4. It is built only in memory by tempSaveGame and reset to a lone blank
    /// element by clearTempSave; nothing in this class saves it to disk.
    /// </summary>
    private static XmlDocument tempSave;
    private static XmlDocument dataToSave;
    /// <summary>
    /// Game ids of the occupied slots, rebuilt by HandleOldGameIDS. CheckAndDeleteOldPlanetSaves
    /// and GetSavedPlanets loop over it with no null check, so HandleOldGameIDS has to run before
    /// either of them.
    /// </summary>
    private static List<string> gameIDS;
    /// <summary>
    /// Planet snapshots made by SavePlanetDataToFile this session, each holding its document, the
    /// target path and the owning game id. saveGameData and saveGameDataToNewFile write the entries
    /// whose id matches the current one and then clear the list; saveGameDataToNewFile keeps the
    /// list while slot 4 is selected.
    /// </summary>
    private static List<PlanetSaveData> savedPlanets;


    /// <summary>
    /// Occupied flags per slot. They are set true when loadSaveFilesData finds a savedata element
    /// or a save routine writes the slot, and false by clearSaveData; HandleOldGameIDS, hasSaveData
    /// and the occupied getters read them.
    /// </summary>
    private static bool save1HasData;
    private static bool save2HasData;
    private static bool save3HasData;
    /// <summary>
    /// Selected slot: 1 to 3 are disk slots and 4 is the temporary save; any other value makes
    /// currentSelectedSaveFile hand back a new empty document. getSavedShips compares it with the
    /// starting 9999 before adding a TutorialShip when no ship was read.
    /// </summary>
    public static int currentFileNo = 9999;
    /// <summary>
    /// Set true by tempSaveGame once it passes its check for a surviving ship and crewman, and
    /// false again by clearTempSave.
    /// </summary>
    public  static bool hasTempSave = false;

    /// <summary>
    /// Deletes the planet files of known games whose respawn cooldown has run out, measured against
    /// the game time stored in the slot that owns the id rather than the running clock. Each xml
    /// file in the folder is split on underscores, and when any part equals an id in gameIDS its
    /// planetdata cooldown is compared through StatsAndModiferManager.MinutesBetween with that
    /// slot's gametime; a result of at least SettingsManager.maxRespawnLimit deletes the file.
    /// </summary>
    public static void CheckAndDeleteOldPlanetSaves()
    {
        string newFilePath = "Assets/Resources/SaveData/";

        System.IO.DirectoryInfo directory_in = new DirectoryInfo(newFilePath);
        // Get all files in the directory
        FileInfo[] saveFiles = directory_in.GetFiles("*.*");
        //get game IDS
        string save1ID = GetGameId(1);
        string save2ID = GetGameId(2);
        string save3ID = GetGameId(3);

        //parse through files in save directory
        foreach (FileInfo file in saveFiles)
        {
            // The path is built from the literal folder text plus the bare name, the same shape of
            // string SavePlanetDataToFile stores, so comparisons elsewhere line up.
            string path = newFilePath + file.Name;
            //split each file into the id_planetlevel.xml so you get the id off save file
            string[] idName = file.Name.Split('_');
            // The last three characters of the name must read xml before the name is examined
            // further; abc_moon.xml passes, while a name ending in anything else is skipped.
            char f1 = file.Name[file.Name.Length - 3];
            char f2 = file.Name[file.Name.Length - 2];
            char f3 = file.Name[file.Name.Length - 1];
            string fileSaveCheck = "" + f1 + f2 + f3;
            if (fileSaveCheck == "xml" && idName != null && idName.Length > 0)
            {
                //iterate through all planet save files that start with the current save gameID
                for (int i = 0; i < idName.Length; i++)
                {
                    // Every part of the split name is compared with every id in gameIDS. For
                    // abc_moon.xml the parts are abc and moon.xml, so a game id abc matches on the
                    // first part; a name without underscores is a single part, the whole name.
                    foreach (string gameID in gameIDS)
                    {
                        //if you found a file with the right id check if its cooldown ran out
                        if (idName[i] == gameID)
                        {
                            // All six time values start at zero, so a file without a usable
                            // cooldown element is measured from day 0, hour 0, minute 0.
                            int tempDataMinutes = 0;
                            int tempDataHours = 0;
                            int tempDateDays = 0;
                            int cooldownHours = 0;
                            int cooldownMinutes = 0;
                            int cooldownDays = 0;
                            XmlDocument planetdata = null;
                            //load the actual file and check for its cooldown
                            if (File.Exists(path))
                            {
                                planetdata = new XmlDocument();
                                planetdata.Load(path);

                                // Only direct children of planetdata elements are searched for the
                                // cooldown.
                                foreach (XmlNode node in planetdata.GetElementsByTagName("planetdata"))
                                {

                                    foreach (XmlNode childNode in node)
                                    {
                                        if (childNode.Name == "cooldown")
                                        {
                                            // The cooldown is game-time text written by
                                            // SavePlanetDataToFile through
                                            // StatsAndModiferManager.GetTimeString. Only the first
                                            // three dash-separated fields are used, as days, hours
                                            // and minutes, so 2-5-30-0 gives day 2, hour 5, minute
                                            // 30; text with fewer than four fields keeps the
                                            // zeros.
                                            string[] cooldowns = childNode.InnerText.Split('-');
                                            if (cooldowns != null && cooldowns.Length >= 4)
                                            {
                                                cooldownDays = int.Parse(cooldowns[0]);
                                                cooldownHours = int.Parse(cooldowns[1]);
                                                cooldownMinutes = int.Parse(cooldowns[2]);


                                            }

                                        }
                                    }
                                }
                                //load the saveFiles to get the active gameTime
                                int saveFileIndex = 0;
                                // The owning slot decides which stored game time the cooldown is
                                // measured against. An id that matches no slot keeps index 0,
                                // getSaveFileByNumber(0) returns an empty document,
                                // GetSavedGameTime falls back to 0-0-0-0, and days, hours and
                                // minutes all read as 0.
                                if (gameID == save1ID)
                                {
                                    saveFileIndex = 1;
                                }
                                else if (gameID == save2ID)
                                {
                                    saveFileIndex = 2;
                                }
                                else if (gameID == save3ID)
                                {
                                    saveFileIndex = 3;
                                }
                                // The slot's gametime has the same dash-separated layout as the
                                // cooldown, with index 0 days, 1 hours and 2 minutes; the fallback
                                // 0-0-0-0 still has the three fields this needs.
                                string[] savedGameTime = GetSavedGameTime(saveFileIndex).Split('-');
                                tempDataHours = int.Parse(savedGameTime[1]);
                                tempDataMinutes = int.Parse(savedGameTime[2]);
                                tempDateDays = int.Parse(savedGameTime[0]);

                                // This deletes at or above the limit, while
                                // AttemptToLoadPlanetData discards data only strictly above it;
                                // with a limit of 60, a gap of exactly 60 minutes deletes the file
                                // here but would still load there.
                                if (StatsAndModiferManager.MinutesBetween(cooldownDays, cooldownHours, cooldownMinutes, tempDateDays, tempDataHours, tempDataMinutes) >= SettingsManager.maxRespawnLimit)
                                {
                                    // Existence is checked again because the same file can be
                                    // reached more than once when several name parts or several
                                    // ids match, and a second delete must not be attempted on a
                                    // file already gone.
                                    if (File.Exists(path))
                                    {
                                        File.Delete(path);
                                    }
                                }

                            }
                        }
                    }


                }
            }

        }
    }
    /// <summary>
    /// Rebuilds gameIDS from the occupied slots and then deletes every file in the save folder that
    /// has no underscore-separated name part equal to one of those ids or to
    /// StatsAndModiferManager.id; save1.xml to save3.xml are kept by name. The occupied flags must
    /// already be set by loadSaveFilesData, because a slot flagged empty contributes no id. With
    /// ids abc and def, abc_moon.xml stays and zzz_moon.xml is deleted.
    /// </summary>
    public static void HandleOldGameIDS()
    {
        gameIDS = new List<string>();

        if(save1HasData)
        {
            gameIDS.Add(GetGameId(1));
        }
        if(save2HasData)
        {
            gameIDS.Add(GetGameId(2));
        }
        if(save3HasData)
        {
            gameIDS.Add(GetGameId(3));
        }

        string newFilePath = "Assets/Resources/SaveData/";

        System.IO.DirectoryInfo directory_in = new DirectoryInfo(newFilePath);
        // Get all files in the directory
        FileInfo[] saveFiles = directory_in.GetFiles("*.*");

        foreach (FileInfo file in saveFiles)
        {
            // A name with no underscore yields a single part, the whole name, so save2.xml splits
            // to just save2.xml, matches no id and reaches the name check below.
            string[] idName = file.Name.Split('_');
            bool idFound = false;
            if (idName != null && idName.Length > 0)
            {
                for (int i = 0; i < idName.Length; i++)
                {
                    foreach (string gameId in gameIDS)
                    {
                        // The break only leaves the id loop; the outer loop still tests the
                        // remaining parts, but none of them can reset idFound once it is true.
                        if (idName[i] == gameId || idName[i] == StatsAndModiferManager.id)
                        {
                            idFound = true;
                            break;
                        }
                    }

                    //this id does not match any in the saveFile!
                }

                if (!idFound)
                {
                    // Slot files carry no id part and are exempt by exact name; any other file in
                    // the folder, whatever its extension, is deleted when none of its parts
                    // matched.
                    if (file.Name != "save1.xml" && file.Name != "save2.xml" && file.Name != "save3.xml")
                        File.Delete(newFilePath + file.Name);
                }



            }

        }

    }
    /// <summary>
    /// Turns the logs text of the selected save into one flag per character: '1' becomes 1 and any
    /// other character 0, so 1010 gives [1, 0, 1, 0]. The save routines write logs as the
    /// concatenated values from StatsAndModiferManager.GetQuestItems. It returns null when no logs
    /// element exists or its text is empty or a single space; with several logs elements the last
    /// non-empty one wins, since the array is rebuilt for each.
    /// </summary>
    public static int[] GetQuestItems()
    {
        int[] items = null;
        foreach (XmlNode n in currentSelectedSaveFile().GetElementsByTagName("logs"))
        {

            if (n.InnerText != null && n.InnerText != "" && n.InnerText != " ")
            {
                items = new int[n.InnerText.Length];

                for (int i = 0; i < items.Length; i++)
                {
                    if (n.InnerText[i] == '1')
                    {
                        items[i] = 1;
                    }
                    else
                    {
                        items[i] = 0;
                    }
                }
            }

        }
        return items;
    }
    /// <summary>
    /// Discards the temporary save: the old document is emptied, a document with only a blank root
    /// element takes its place, and loadedSaveData and hasTempSave go false. currentFileNo is left
    /// alone, so with slot 4 still selected every reader finds no matching element and returns its
    /// default.
    /// </summary>
    public static void clearTempSave()
    {

        if(tempSave != null)
        {
            // XmlNode.RemoveAll empties the old document itself, so any caller still holding the
            // previous tempSave reference sees it empty as well.
            tempSave.RemoveAll();
        }



            XmlDocument newDoc = new XmlDocument();
            XmlNode blankNode = newDoc.CreateElement("blank");
            newDoc.AppendChild(blankNode);
            loadedSaveData = false;
            tempSave = newDoc;
            hasTempSave = false;

    }
    /// <summary>
    /// Feeds each faction value from the reputation element of the selected save into
    /// StatsAndModiferManager through its add methods; children with other names are ignored, and
    /// each value must be integer text, since int.Parse throws otherwise. The suna and bashien
    /// locals start at -999 and are overwritten with the manager's value when their element is met,
    /// so a local still at -999 after the loop triggers the fixed add of 25 or 50. A file with only
    /// human and pirate entries therefore ends with addSunaRep(25) and addBashienRep(50) called.
    /// </summary>
    public static void loadRep()
    {
        // GetElementsByTagName finds reputation elements anywhere in the document, and every one
        // found is applied, so each add method is called once per reputation element that holds
        // its faction.
        XmlNodeList humanNode = currentSelectedSaveFile().GetElementsByTagName("reputation");
        float sunaRep = -999;
        float bashienRep = -999;
        foreach (XmlNode reputation in humanNode)
        {
            foreach (XmlNode humanrep in reputation)
            {
                if (humanrep.Name == "human")
                {
                    StatsAndModiferManager.addHumanRep(int.Parse(humanrep.InnerText));
                }
                else if (humanrep.Name == "anoa")
                {
                    StatsAndModiferManager.addAnoaRep(int.Parse(humanrep.InnerText));
                }
                else if (humanrep.Name == "kaidun")
                {
                    StatsAndModiferManager.addKaidunRep(int.Parse(humanrep.InnerText));
                }
                else if (humanrep.Name == "kursha")
                {
                    StatsAndModiferManager.addKurshaRep(int.Parse(humanrep.InnerText));
                }
                else if (humanrep.Name == "pirate")
                {
                    StatsAndModiferManager.addPirateRep(int.Parse(humanrep.InnerText));
                }
                else if (humanrep.Name == "bashien")
                {
                    StatsAndModiferManager.addBashienRep(int.Parse(humanrep.InnerText));
                    bashienRep = StatsAndModiferManager.getBashienRep();

                }
                else if (humanrep.Name == "suna")
                {
                    StatsAndModiferManager.addSunaRep(int.Parse(humanrep.InnerText));
                    sunaRep = StatsAndModiferManager.getSunaRep();
                }


            }

        }
        if (sunaRep == -999)
        {
            //default it - old save data file
            StatsAndModiferManager.addSunaRep(25);
        }
        if (bashienRep == -999)
        {
            //default it - old save data file
            StatsAndModiferManager.addBashienRep(50);
        }
    }
    /// <summary>
    /// Copies the live state of one crewman into the crewman element of the selected save whose id
    /// child equals crewa.id, in memory only; saveGameAsIs writes it out. Elements missing from the
    /// stored crewman are not created, so only fields already present are refreshed, and a crewman
    /// with no stored element is not added.
    /// </summary>
    public static void appendSpecificCrewaman(Crewmen crewa)
    {
        XmlNodeList insideCrewNodes = currentSelectedSaveFile().GetElementsByTagName("crew");
        foreach (XmlNode crewNode in insideCrewNodes)
        {
            foreach(XmlNode crewmanNode in crewNode.ChildNodes)
            {
                //for all the crewmen
                if(crewmanNode.Name == "crewman")
                {
                    // The id child is looked for among all children, so the match works wherever
                    // id sits in the element, although SaveCrewmanData writes it first.
                    foreach (XmlNode idNode in crewmanNode.ChildNodes)
                    {
                        //for each node check if its and ID and corosponds with the crawmen passed in
                        if (idNode.Name == "id" && idNode.InnerText == crewa.id)
                        {
                            //then loop throug the childs of the crewmen node and replace the stuff
                            foreach (XmlNode savedVariable in crewmanNode.ChildNodes)
                            {
                                // Each child is handled by its name; health, pants, torso and
                                // helmet are always overwritten, with an empty text when the piece
                                // is missing.
                                if (savedVariable.Name == "health")
                                {
                                    savedVariable.InnerText = crewa.getHealth().ToString();
                                }
                                if (savedVariable.Name == "pants")
                                {
                                    if (crewa.leggings != null)
                                    {
                                        savedVariable.InnerText = crewa.leggings.getArmorName();
                                    }
                                    else
                                    {
                                        savedVariable.InnerText = "";
                                    }
                                }
                                if (savedVariable.Name == "torso")
                                {
                                    if (crewa.chestpeice != null)
                                    {
                                        savedVariable.InnerText = crewa.chestpeice.getArmorName();
                                    }
                                    else
                                    {
                                        savedVariable.InnerText = "";
                                    }
                                }
                                // The armor value elements are refreshed only when they already
                                // hold text, and they take armorValueOrig rather than the current
                                // armorValue; an empty pantsArmor stays empty, and with the
                                // leggings gone the old number stays as it was.
                                if (savedVariable.Name == "pantsArmor" && savedVariable.InnerText != "")
                                {
                                    
                                    if (crewa.leggings != null)
                                        savedVariable.InnerText = crewa.leggings.armorValueOrig.ToString();

                                }
                                if (savedVariable.Name == "torsoArmor" && savedVariable.InnerText != "")
                                {
                                    if (crewa.chestpeice != null)
                                        savedVariable.InnerText = crewa.chestpeice.armorValueOrig.ToString();

                                }
                                if (savedVariable.Name == "helmet")
                                {
                                    if (crewa.headpeice != null)
                                    {
                                        savedVariable.InnerText = crewa.headpeice.getArmorName();
                                    }
                                    else
                                    {
                                        savedVariable.InnerText = "";
                                    }
                                }
                                // gun, hungry, sleepy, itemToUse and bored form one else-if chain;
                                // a child has a single name, so the chain gives the same result as
                                // separate checks would.
                                if (savedVariable.Name == "gun")
                                {
                                    if (crewa.getGun() != null)
                                    {
                                        savedVariable.InnerText = crewa.getGun().saveString;
                                    }
                                    else
                                    {
                                        savedVariable.InnerText = "";
                                    }
                                }
                                else if(savedVariable.Name == "hungry")
                                {
                                    savedVariable.InnerText = crewa.GetCurrentHungerLevel().ToString();
                                }
                                else if(savedVariable.Name == "sleepy")
                                {
                                    savedVariable.InnerText = crewa.GetCurrentSleepLevel().ToString();
                                }
                                else if(savedVariable.Name == "itemToUse")
                                {
                                    savedVariable.InnerText = crewa.itemToUse;
                                }
                                else if(savedVariable.Name == "bored")
                                {
                                    savedVariable.InnerText = crewa.GetCurrentBoredLevel().ToString();
                                }
                                // Only the first carried item is stored, as saveName,count, so an
                                // item whose saveName is X with 3 in its stack gives X,3.
                                if (savedVariable.Name == "item")
                                {

                                    // An item element that was empty stays empty even if the
                                    // crewman now carries something; one that held text is blanked
                                    // first and refilled only when the crewman still carries an
                                    // item.
                                    if (savedVariable.InnerText != null && savedVariable.InnerText != "")
                                    {
                                        savedVariable.InnerText = "";
                                        if (crewa.items.Count > 0)
                                        {
                                            savedVariable.InnerText = crewa.items[0].saveName + "," + crewa.items[0].numberInStack;
                                        }
                                    }
                                }
                            }



                        }
                    }
                }

            }
        }
    }
    /// <summary>
    /// Resets one slot in memory and on disk: the old document is emptied, a new one holding only a
    /// blank root replaces it and is saved over saveN.xml, the occupied flag drops, and
    /// loadedSaveData goes false. Numbers other than 1 to 3 do nothing, so slot 4 and the starting
    /// 9999 are left as they are; clearTempSave handles slot 4.
    /// </summary>
    public static void clearSaveData(int fileNo)
    {

        if(fileNo == 1)
        {
            if(saveFile1 != null)
            {
                saveFile1.RemoveAll();
            }


            XmlDocument newDoc = new XmlDocument();
            XmlNode blankNode = newDoc.CreateElement("blank");
            newDoc.AppendChild(blankNode);
            loadedSaveData = false;
            saveFile1 = newDoc;
            save1HasData = false;

            // The blank document reaches disk right away, so the slot's previous contents are gone
            // from the file even when no new save follows.
            newDoc.Save("Assets/Resources/SaveData/save" + fileNo + ".xml");
            return;
        }
        if (fileNo == 2)
        {
            if (saveFile2 != null)
            {
                saveFile2.RemoveAll();
            }

            XmlDocument newDoc = new XmlDocument();
            XmlNode blankNode = newDoc.CreateElement("blank");
            newDoc.AppendChild(blankNode);
            loadedSaveData = false;
            saveFile2 = newDoc;
            save2HasData = false;
            newDoc.Save("Assets/Resources/SaveData/save" + fileNo + ".xml");
            return;
        }
        if (fileNo == 3)
        {
            if (saveFile3 != null)
            {
                saveFile3.RemoveAll();
            }

            XmlDocument newDoc = new XmlDocument();
            XmlNode blankNode = newDoc.CreateElement("blank");
            newDoc.AppendChild(blankNode);
            loadedSaveData = false;
            saveFile3 = newDoc;
            save3HasData = false;

            newDoc.Save("Assets/Resources/SaveData/save" + fileNo + ".xml");
            return;
        }

    }
    /// <summary>
    /// Concatenates the CurrentSystem text of the selected save and logs each piece. Both loops
    /// walk the same node list, so with n such elements every text appears n times, A and B giving
    /// AABB; the save routines write a single CurrentSystem element, which gives the plain system
    /// name.
    /// </summary>
    public static string getCurrentSolarSystem()
    {
        string systemTitle = "";
        XmlNodeList systems = currentSelectedSaveFile().GetElementsByTagName("CurrentSystem");
        foreach (XmlNode node in systems)
        {
            foreach (XmlNode singleNode in systems)
            {
                UnityEngine.Debug.Log(singleNode.InnerText);
                systemTitle += node.InnerText;
            }
        }
        return systemTitle;
    }
    /// <summary>
    /// Builds the slot menu lines for a slot in this order: ship name, captain's first and last
    /// name, money, and save date. When the slot yields no ship, clearSaveData resets it,
    /// overwriting the file on disk, and the list comes back empty, which is how a blank or
    /// shipless slot document ends up marked unoccupied just by being listed.
    /// </summary>
    public static List<string> getSaveFileInformationStrings(int fileNo)
    {
        List<string> returnStrings = new List<string>();
        // getShipByFileNo is called twice here, so the ship is built twice through ShipGenerator
        // for one menu line.
        if(getShipByFileNo(fileNo) != null)
        {
            returnStrings.Add(getShipByFileNo(fileNo).shipName);
            // getCaptain builds every crewman of the slot and returns the first, so whichever
            // crewman element comes first in the file is shown as the captain.
            Crewmen caption = getCaptain(fileNo);
            string name = caption.firstName + " " + caption.lastName;
            returnStrings.Add(name);
            int dy = getASaveFilesCurrentDy(fileNo);
            returnStrings.Add("" + dy);

            string dateString = GetSavedTime(fileNo).ToString();
            // GetSavedTime returns default(DateTime) when the slot has no datetime element, and
            // this text is how that value prints with a US-style culture, so a missing date shows
            // as an empty line there.
            if(dateString == "1/1/0001 12:00:00 AM")
            {
                dateString = "";
            }
            returnStrings.Add(dateString);
        }
        else
        {
            // Reached when the slot has no ships element or no ship element with a shipType,
            // including a freshly created blank file.
            clearSaveData(fileNo);
        }


        return returnStrings;
    }
    public static bool save1Occupied()
    {
        return save1HasData;
    }
    public static bool save2Occupied()
    {
        return save2HasData;
    }
    public static bool save3Occupied()
    {
        return save3HasData;
    }
    /// <summary>
    /// Drops every unsaved planet snapshot, so the next full save writes none of them and
    /// AttemptToLoadPlanetData falls back to the files on disk.
    /// </summary>
    public static void ClearTempPlanets()
    {
        if(savedPlanets != null)
        {
            savedPlanets.Clear();
        }
    }
    /// <summary>
    /// Maps slot numbers 1 to 3 to the slot documents and 4 to tempSave. Any other number gets a
    /// new empty document, so GetGameId, GetSavedGameTime, InCombat and the other per-slot readers
    /// find no elements and return their defaults.
    /// </summary>
    public static XmlDocument getSaveFileByNumber(int fileNo)
    {
        XmlDocument emptyDoc = new XmlDocument();
        if (fileNo == 1)
        {
            return saveFile1;
        }
        if (fileNo == 2)
        {
            return saveFile2;
        }
        if (fileNo == 3)
        {
            return saveFile3;
        }
        if (fileNo == 4)
        {
            return tempSave;
        }
        return emptyDoc;
    }
    /// <summary>
    /// Reads a slot's money value; GetElementsByTagName already filters by name, and with several
    /// money elements the last one wins. A missing element gives 0, and non-integer text makes
    /// int.Parse throw.
    /// </summary>
    public static int getASaveFilesCurrentDy(int fileNO)
    {
        int dy = 0;
        foreach (XmlNode node in getSaveFileByNumber(fileNO).GetElementsByTagName("money"))
        {
            if (node.Name == "money")
            {
                dy = int.Parse(node.InnerText);
            }
        }
        return dy;
    }
    /// <summary>
    /// Blanks the name inside every onplanet element of the selected save in memory. Afterwards
    /// LoadPlanetPhase reads an empty name and returns false without landing, and GetPlanetString
    /// returns empty, which also stops createCrewmenDataFromNode from restoring worn armor values.
    /// </summary>
    public static void ClearAppendPlanetPhase()
    {
        XmlNodeList planetNodes = currentSelectedSaveFile().GetElementsByTagName("onplanet");
        foreach (XmlNode planetNode in planetNodes)
        {
            foreach (XmlNode childNode in planetNode)
            {
                if (childNode.Name == "name")
                {
                    childNode.InnerText = "";
                }
            }
        }
    }
    /// <summary>
    /// Returns the first name found inside an onplanet element of the given slot, or empty; the
    /// save routines add onplanet only while CrewmenManager.onPlanet is set, so a slot saved off a
    /// planet gives empty.
    /// </summary>
    public static string GetPlanetString(int file)
    {
        foreach (XmlNode planetNode in getSaveFileByNumber(file).GetElementsByTagName("onplanet"))
        {
            foreach (XmlNode childNode in planetNode)
            {
                if (childNode.Name == "name")
                {
                    return childNode.InnerText;
                }
            }
        }
        return "";
    }
    /// <summary>
    /// Overwrites the cooldown in the current game's snapshot of one planet level with the fixed
    /// text 999-999-999-999-999. The unsaved copy in savedPlanets is preferred and changed only in
    /// memory, for the next full save to write. The file on disk is loaded, changed and saved at
    /// once only when no unsaved copy with that path had a cooldown element.
    /// </summary>
    public static void SetCompleteCooldononSavedPlaned(string planetLevel)
    {
        UnityEngine.Debug.Log("entered method");
        // For id abc and level moon the path is Assets/Resources/SaveData/abc_moon.xml, the same
        // string SavePlanetDataToFile stores as filepath; the equality test below depends on both
        // methods building it this way.
        string fileEnding = "_" + planetLevel + ".xml";
        string path = "Assets/Resources/SaveData/" + StatsAndModiferManager.id + fileEnding;
        UnityEngine.Debug.Log(path);
        // The snapshots are searched first so a planet saved this session is changed in the copy
        // that a later full save writes over the disk file.
        if (savedPlanets != null && savedPlanets.Count > 0)
        {
            for (int i = 0; i < savedPlanets.Count; i++)
            {
                UnityEngine.Debug.Log(savedPlanets[i].filepath);
                if (savedPlanets[i].filepath == path)
                {
                    UnityEngine.Debug.Log("found it in saved planets and removed it");
                    foreach (XmlNode node in savedPlanets[i].document.GetElementsByTagName("planetdata"))
                    {
                        foreach (XmlNode childNode in node)
                        {
                            if (childNode.Name == "cooldown")
                            {
                                childNode.InnerText = "999-999-999-999-999";
                                UnityEngine.Debug.Log("appended and saved: " + childNode.InnerText);
                                // Returning here ends the method after the first cooldown element
                                // of the memory copy, so the disk file, if any, is left untouched
                                // in that case.
                                return;
                            }
                        }
                    }
                }
            }
        }
        // Reached when no snapshot matched or none had a cooldown element; without a file only a
        // log line is written.
        if (File.Exists(path))
        {
            UnityEngine.Debug.Log("file existed");
            XmlDocument planetdata = new XmlDocument();
            planetdata.Load(path);
            foreach (XmlNode node in planetdata.GetElementsByTagName("planetdata"))
            {
                foreach (XmlNode childNode in node)
                {
                    if (childNode.Name == "cooldown")
                    {
                        childNode.InnerText = "999-999-999-999-999";
                        planetdata.Save(path);
                        UnityEngine.Debug.Log("appended and saved: " + childNode.InnerText);
                        return;
                    }
                }
            }
        }
        else
        {
            UnityEngine.Debug.Log("no file found");
        }
    }
    /// <summary>
    /// Restores a visited planet of the current game into PlanetManager before the level is built,
    /// taking the unsaved snapshot from savedPlanets if one has the path and otherwise the file on
    /// disk. If the stored cooldown lies more than SettingsManager.maxRespawnLimit minutes before
    /// the running game clock, the method returns without touching PlanetManager and a file read
    /// from disk is deleted, so the level is generated fresh. Otherwise fog of war and the
    /// alternate map are handed over only when non-empty, and loadedObjects and manualLoad are set.
    /// </summary>
    public static void AttemptToLoadPlanetData(string planetLevel)
    {
        bool foundData = false;
        bool loadedFromFile = false;
        string fileEnding = "_" + planetLevel + ".xml";
        string path = "Assets/Resources/SaveData/" + StatsAndModiferManager.id + fileEnding;
        string fogOfWar = "";
        string altMap = "";
        List<TMXobject> objects = new List<TMXobject>();
        XmlDocument planetdata = null;
        //check the planets saved this session first
        if (savedPlanets != null && savedPlanets.Count > 0)
        {
            for (int i = 0; i < savedPlanets.Count; i++)
            {
                if (savedPlanets[i].filepath == path)
                {
                    planetdata = savedPlanets[i].document;
                    break;
                }
            }
        }
        // Disk is read only when no snapshot matched, so a planet saved this session wins over an
        // older file with the same path.
        if (planetdata == null && File.Exists(path))
        {
            loadedFromFile = true;
            planetdata = new XmlDocument();
            planetdata.Load(path);
        }
        if (planetdata != null)
        {
            foundData = true;
            Vector2 mapPosition = Vector2.zero;
            foreach (XmlNode node in planetdata.GetElementsByTagName("planetdata"))
            {
                foreach (XmlNode childNode in node)
                {
                    if (childNode.Name == "cooldown")
                    {
                        // Same days-hours-minutes reading as CheckAndDeleteOldPlanetSaves,
                        // measured here against the running StatsAndModiferManager time fields; a
                        // cooldown with fewer than four fields is not checked and the data loads.
                        string[] cooldowns = childNode.InnerText.Split('-');
                        if (cooldowns != null && cooldowns.Length >= 4)
                        {
                            int cooldownDays = int.Parse(cooldowns[0]);
                            int cooldownHours = int.Parse(cooldowns[1]);
                            int cooldownMinutes = int.Parse(cooldowns[2]);
                            if (StatsAndModiferManager.MinutesBetween(cooldownDays, cooldownHours, cooldownMinutes, StatsAndModiferManager.timeDAYS, StatsAndModiferManager.timeHOURS, StatsAndModiferManager.timeMINUTES) > SettingsManager.maxRespawnLimit)
                            {
                                //cooldown ran out so the planet starts fresh
                                if (loadedFromFile)
                                {
                                    // Only a file read from disk is deleted; a snapshot taken from
                                    // savedPlanets is left in the list.
                                    File.Delete(path);
                                }
                                // SavePlanetDataToFile writes cooldown before map and objects, and
                                // this return also skips the hand-over block below, so nothing of
                                // this planet reaches PlanetManager.
                                return;
                            }
                        }
                    }
                    else if (childNode.Name == "map")
                    {
                        // map holds the mapToGenerate value of the level at snapshot time and
                        // becomes PlanetManager's altMap only when not empty.
                        altMap = childNode.InnerText;
                    }
                    else if (childNode.Name == "mapx")
                    {
                        mapPosition.x = float.Parse(childNode.InnerText);
                    }
                    else if (childNode.Name == "mapy")
                    {
                        mapPosition.y = float.Parse(childNode.InnerText);
                    }
                    else if (childNode.Name == "shipx")
                    {
                        float.Parse(childNode.InnerText);
                    }
                    else if (childNode.Name == "shipy")
                    {
                        float.Parse(childNode.InnerText);
                    }
                    else if (childNode.Name == "fow")
                    {
                        fogOfWar = childNode.InnerText;
                    }
                    else if (childNode.Name == "objects")
                    {
                        loadObjectsFromNode(childNode, objects);
                    }
                }
            }
        }
        if (foundData)
        {
            if (fogOfWar != "")
            {
                PlanetManager.getInstance().clearFog = fogOfWar;
            }
            if (altMap != "")
            {
                PlanetManager.getInstance().altMap = altMap;
            }
            PlanetManager.getInstance().loadedObjects = objects;
            PlanetManager.getInstance().manualLoad = true;
        }
    }
    /// <summary>
    /// Turns each child of an objects element into a TMXobject with type, name, both properties and
    /// position, the reverse of appendObjectNode. Objects without a type element are dropped. Width
    /// and height are copied only when both are non-zero, so an object stored with width 2 and
    /// height 0 gets neither; appendNodeWithPlanetObjects writes these two only for special tiles.
    /// </summary>
    private static void loadObjectsFromNode(XmlNode objectsNode, List<TMXobject> objects)
    {
        foreach (XmlNode objectNode in objectsNode)
        {
            TMXobject tmx = new TMXobject();
            float width = 0;
            float height = 0;
            foreach (XmlNode property in objectNode)
            {
                if (property.Name == "type")
                {
                    tmx.type = property.InnerText;
                }
                else if (property.Name == "name")
                {
                    tmx.name = property.InnerText;
                }
                else if (property.Name == "p1")
                {
                    tmx.property1 = property.InnerText;
                }
                else if (property.Name == "p2")
                {
                    tmx.property2 = property.InnerText;
                }
                else if (property.Name == "hp")
                {
                    float.Parse(property.InnerText);
                }
                else if (property.Name == "x")
                {
                    tmx.spot.x = float.Parse(property.InnerText);
                }
                else if (property.Name == "y")
                {
                    tmx.spot.y = float.Parse(property.InnerText);
                }
                else if (property.Name == "width")
                {
                    width = float.Parse(property.InnerText);
                }
                else if (property.Name == "height")
                {
                    height = float.Parse(property.InnerText);
                }
            }
            // The type is the only required field; an object missing name or properties is still
            // added with them unset.
            if (tmx.type != null)
            {
                // Both sizes must be present because a zero for either would give the object a
                // degenerate area; the stored pair is applied together or not at all.
                if (height != 0 && width != 0)
                {
                    tmx.width = width;
                    tmx.height = height;
                }
                objects.Add(tmx);
            }
        }
    }
    /// <summary>
    /// Resumes a save made on a planet. It reads the onplanet element of the selected save, pings
    /// every crewman's health and sets StatsAndModiferManager.id from the slot; when a planet name
    /// is present it lands ship 0 on the level built from that name, restores ship position, map
    /// start, fog and objects, and switches to the planet scene. It returns true only in that case;
    /// with no onplanet element or a blank name it returns false after the id has already been set.
    /// </summary>
    public static bool LoadPlanetPhase()
    {
        XmlNodeList planetNodes = currentSelectedSaveFile().GetElementsByTagName("onplanet");
        string planetName = "";
        float shipX = 0;
        Vector2 mapStart = Vector2.zero;
        List<TMXobject> objects = new List<TMXobject>();
        float shipY = 0;
        string fogOfWar = "";
        foreach (XmlNode planetNode in planetNodes)
        {
            foreach (XmlNode childNode in planetNode)
            {
                if (childNode.Name == "name")
                {
                    planetName = childNode.InnerText;
                }
                else if (childNode.Name == "mapx")
                {
                    mapStart.x = float.Parse(childNode.InnerText);
                }
                else if (childNode.Name == "mapy")
                {
                    mapStart.y = float.Parse(childNode.InnerText);
                }
                else if (childNode.Name == "shipx")
                {
                    shipX = float.Parse(childNode.InnerText);
                }
                else if (childNode.Name == "shipy")
                {
                    shipY = float.Parse(childNode.InnerText);
                }
                else if (childNode.Name == "fow")
                {
                    fogOfWar = childNode.InnerText;
                }
                else if (childNode.Name == "objects")
                {
                    loadObjectsFromNode(childNode, objects);
                }
            }
        }
        foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
        {
            crewman.pingHealth();
        }
        // The id is set before any planet work, so planet paths built later from
        // StatsAndModiferManager.id point at this save's files.
        StatsAndModiferManager.id = GetGameId(currentFileNo);
        if (planetName != "")
        {
            // ShipManager.getShipByIndex(0) is the ship that lands, whatever fleet was saved, and
            // the level comes from the stored save string through MasterItemGenerator.
            PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), MasterItemGenerator.generatePlanetLevelByString(planetName));
            PlanetManager.getInstance().landed = true;
            ShipManager.getInstance().manualLand = new Vector2(shipX, shipY);
            PlanetManager.getInstance().mapStart = mapStart;
            if (fogOfWar != "")
            {
                PlanetManager.getInstance().clearFog = fogOfWar;
            }
            PlanetManager.getInstance().loadedObjects = objects;
            PlanetManager.getInstance().landspeed = 0;
            PlanetManager.getInstance().manualLoad = true;
            SceneManager.switchToNewScene(PlanetManager.getInstance());
            return true;
        }
        return false;
    }
    /// <summary>
    /// Collects every leak element under any leaks element of the selected save; saveShipData
    /// writes one leaks block per ship, so the leaks of all ships end up in one list with no link
    /// back to their ship. Each child of a leaks element becomes a HullLeak even when x, y or
    /// roomNO is missing, leaving those fields unset.
    /// </summary>
    public static List<HullLeak> getHullLeaks()
    {
        List<HullLeak> leaks = new List<HullLeak>();
        foreach (XmlNode leaksNode in currentSelectedSaveFile().GetElementsByTagName("leaks"))
        {
            foreach (XmlNode leakNode in leaksNode.ChildNodes)
            {
                // Children are matched with separate ifs, so order inside a leak element does not
                // matter.
                HullLeak leak = new HullLeak();
                foreach (XmlNode property in leakNode.ChildNodes)
                {
                    if (property.Name == "x")
                    {
                        leak.x = float.Parse(property.InnerText);
                    }
                    if (property.Name == "y")
                    {
                        leak.y = float.Parse(property.InnerText);
                    }
                    if (property.Name == "roomNO")
                    {
                        leak.roomNo = int.Parse(property.InnerText);
                    }
                }
                leaks.Add(leak);
                UnityEngine.Debug.Log(leak.x);
            }
        }
        return leaks;
    }
    /// <summary>
    /// Same gathering as getHullLeaks for fires: every fire of every ship of the selected save in
    /// one list, positions only.
    /// </summary>
    public static List<ShipFire> getFires()
    {
        List<ShipFire> fires = new List<ShipFire>();
        foreach (XmlNode firesNode in currentSelectedSaveFile().GetElementsByTagName("fires"))
        {
            foreach (XmlNode fireNode in firesNode.ChildNodes)
            {
                ShipFire fire = new ShipFire();
                foreach (XmlNode property in fireNode.ChildNodes)
                {
                    if (property.Name == "x")
                    {
                        fire.x = float.Parse(property.InnerText);
                    }
                    if (property.Name == "y")
                    {
                        fire.y = float.Parse(property.InnerText);
                    }
                }
                fires.Add(fire);
            }
        }
        return fires;
    }
    /// <summary>
    /// Builds a full Crewmen for every crewman element in the given slot, including rank, icon,
    /// health bar and trait visuals, and returns the first. With no crewman element the list stays
    /// empty and crew[0] throws. createCrewmenDataFromNode reads the planet name of currentFileNo,
    /// not of fileNo, so armor restoration follows the selected slot.
    /// </summary>
    public static Crewmen getCaptain(int fileNo)
    {
        List<Crewmen> crew = new List<Crewmen>();
        foreach (XmlNode node in getSaveFileByNumber(fileNo).GetElementsByTagName("crewman"))
        {
            if (node.Name == "crewman")
            {
                // Every crewman is created with visuals even though only the first is returned.
                Crewmen crewman = createCrewmenDataFromNode(node);
                crew.Add(crewman);
                crewman.checkEXPUP();
                crewman.CalculateRank();
                crewman.showIcon();
                crewman.addHealthBar();
                crewman.sortZ = 5;
                foreach (Trait trait in crewman.getAllTraits())
                {
                    if (trait.blueMyself)
                    {
                        crewman.BlueMyself();
                    }
                }
            }
        }
        return crew[0];
    }
    /// <summary>
    /// Returns the first ship of a slot, built from its shipType text, with its name set; stations,
    /// guns and damage are not loaded. It returns as soon as a name follows a shipType inside a
    /// ship element, which matches the order saveShipData writes. It returns null when the slot has
    /// no ships element or no ship has a shipType, which getSaveFileInformationStrings treats as an
    /// empty slot.
    /// </summary>
    public static Ship getShipByFileNo(int fileNo)
    {
        Ship ship = null;
        foreach (XmlNode shipsNode in getSaveFileByNumber(fileNo).GetElementsByTagName("ships"))
        {
            foreach (XmlNode shipNode in shipsNode.ChildNodes)
            {
                if (shipNode.Name == "ship")
                {
                    foreach (XmlNode property in shipNode.ChildNodes)
                    {
                        if (property.Name == "shipType")
                        {
                            // A later shipType inside the same or a following ship element
                            // replaces the ship, so the one returned is the ship whose name came
                            // first after a shipType.
                            ship = ShipGenerator.generateShipByString(property.InnerText);
                        }
                        else if (property.Name == "name" && ship != null)
                        {
                            ship.shipName = property.InnerText;
                            return ship;
                        }
                    }
                }
            }
        }
        return ship;
    }
    /// <summary>
    /// Only records the slot number and raises loadedSaveData; the readers then pull each part of
    /// the save from currentSelectedSaveFile when they are called.
    /// </summary>
    public static void aSaveFileWasSelected(int fileNo)
    {
        currentFileNo = fileNo;
        loadedSaveData = true;
    }
    /// <summary>
    /// Loads the three slot files, creating blank ones where missing; it has to run before anything
    /// reads the slot documents or occupied flags, HandleOldGameIDS included.
    /// </summary>
    public static void loadAllSaveFiles()
    {
        loadSaveFilesData(1);
        loadSaveFilesData(2);
        loadSaveFilesData(3);
    }
    /// <summary>
    /// Replaces one slot's document with a fresh load of saveN.xml; a missing file is first written
    /// as a lone blank element so the load has a file to read. The slot counts as occupied only
    /// when a savedata element is found, and a file with another root leaves the flag at its
    /// previous value. Numbers outside 1 to 3 do nothing.
    /// </summary>
    public static void loadSaveFilesData(int fileNO)
    {
        if (fileNO == 1)
        {
            saveFile1 = new XmlDocument();
            string path = "Assets/Resources/SaveData/save" + fileNO + ".xml";
            if (!File.Exists(path))
            {
                XmlNode blankNode = saveFile1.CreateElement("blank");
                saveFile1.AppendChild(blankNode);
                saveFile1.Save(path);
            }
            // Loading replaces the blank element created above with the file contents, so the
            // in-memory document always mirrors the file.
            saveFile1.Load(path);
            // HasChildNodes is true for the blank root as well, so the savedata search is what
            // decides occupation.
            if (saveFile1.HasChildNodes)
            {
                foreach (XmlNode node in saveFile1.GetElementsByTagName("savedata"))
                {
                    save1HasData = true;
                }
            }
            else
            {
                save1HasData = false;
            }
        }
        else if (fileNO == 2)
        {
            saveFile2 = new XmlDocument();
            string path = "Assets/Resources/SaveData/save" + fileNO + ".xml";
            if (!File.Exists(path))
            {
                XmlNode blankNode = saveFile2.CreateElement("blank");
                saveFile2.AppendChild(blankNode);
                saveFile2.Save(path);
            }
            saveFile2.Load(path);
            if (saveFile2.HasChildNodes)
            {
                foreach (XmlNode node in saveFile2.GetElementsByTagName("savedata"))
                {
                    save2HasData = true;
                }
            }
            else
            {
                save2HasData = false;
            }
        }
        else if (fileNO == 3)
        {
            saveFile3 = new XmlDocument();
            string path = "Assets/Resources/SaveData/save" + fileNO + ".xml";
            if (!File.Exists(path))
            {
                XmlNode blankNode = saveFile3.CreateElement("blank");
                saveFile3.AppendChild(blankNode);
                saveFile3.Save(path);
            }
            saveFile3.Load(path);
            if (saveFile3.HasChildNodes)
            {
                foreach (XmlNode node in saveFile3.GetElementsByTagName("savedata"))
                {
                    save3HasData = true;
                }
            }
            else
            {
                save3HasData = false;
            }
        }
    }
    /// <summary>
    /// True when any of the three disk slots is occupied; the temporary save in slot 4 does not
    /// count.
    /// </summary>
    public static bool hasSaveData()
    {
        bool hasData = false;
        if (save1HasData || save2HasData || save3HasData)
        {
            hasData = true;
        }
        return hasData;
    }
    /// <summary>
    /// Returns the document for currentFileNo, mapping 1 to 3 and 4 as getSaveFileByNumber does.
    /// Every other number, including the starting 9999, yields a new empty document, so reads find
    /// nothing and edits made through the append methods are made on a document nobody keeps.
    /// </summary>
    public static XmlDocument currentSelectedSaveFile()
    {
        XmlDocument selected = new XmlDocument();
        if (currentFileNo == 1)
        {
            selected = saveFile1;
        }
        else if (currentFileNo == 2)
        {
            selected = saveFile2;
        }
        else if (currentFileNo == 3)
        {
            selected = saveFile3;
        }
        else if (currentFileNo == 4)
        {
            selected = tempSave;
        }
        return selected;
    }
    /// <summary>
    /// Reads each gun element under any currentGuns element of the selected save and turns its
    /// SaveString into an inventory item with its recorded slot. The save routines write
    /// currentGuns inside each ship element, so this gathers the guns of every ship in one list,
    /// and a SaveString holding the text null is passed to GenerateInventoryItemByString as it is.
    /// </summary>
    public static List<CRInventoryItem> loadAllGuns()
    {
        List<CRInventoryItem> guns = new List<CRInventoryItem>();
        foreach (XmlNode gunsNode in currentSelectedSaveFile().GetElementsByTagName("currentGuns"))
        {
            foreach (XmlNode gunNode in gunsNode.ChildNodes)
            {
                CRInventoryItem gun = new CRInventoryItem();
                int slot = 0;
                foreach (XmlNode property in gunNode.ChildNodes)
                {
                    if (property.Name == "SaveString")
                    {
                        // A gun element without a SaveString keeps the blank CRInventoryItem
                        // created above, and without a slot element the slot stays 0.
                        gun = MasterItemGenerator.GenerateInventoryItemByString(property.InnerText);
                    }
                    if (property.Name == "slot")
                    {
                        slot = int.Parse(property.InnerText);
                    }
                }
                // The slot is applied after the loop so its position relative to SaveString in the
                // element does not matter.
                gun.slot = slot;
                guns.Add(gun);
            }
        }
        return guns;
    }
    /// <summary>
    /// Rebuilds the player's ships from the ships element of the selected save: each ship is built
    /// from its shipType, then given name, id, shields, armor, energy split, guns, stations, fires
    /// and leaks. shipType has to come before the other ship children, as saveShipData writes it,
    /// since those branches use ship directly. With no ship read while currentFileNo is still 9999
    /// a single TutorialShip is returned.
    /// </summary>
    public static List<Ship> getSavedShips()
    {
        List<Ship> ships = new List<Ship>();
        foreach (XmlNode shipsNode in currentSelectedSaveFile().GetElementsByTagName("ships"))
        {
            foreach (XmlNode shipNode in shipsNode)
            {
                Ship ship = null;
                List<ShipFire> fires = null;
                List<HullLeak> leaks = null;
                foreach (XmlNode property in shipNode)
                {
                    if (property.Name == "leaks")
                    {
                        foreach (XmlNode leakNode in property)
                        {
                            HullLeak leak = new HullLeak();
                            foreach (XmlNode leakInfo in leakNode)
                            {
                                if (leakInfo.Name == "x")
                                {
                                    leak.x = float.Parse(leakInfo.InnerText);
                                }
                                else if (leakInfo.Name == "y")
                                {
                                    leak.y = float.Parse(leakInfo.InnerText);
                                }
                                else if (leakInfo.Name == "roomNO")
                                {
                                    leak.roomNo = int.Parse(leakInfo.InnerText);
                                }
                            }
                            if (leaks == null)
                            {
                                leaks = new List<HullLeak>();
                            }
                            leaks.Add(leak);
                        }
                    }
                    else if (property.Name == "fires")
                    {
                        foreach (XmlNode fireNode in property)
                        {
                            ShipFire fire = new ShipFire();
                            foreach (XmlNode fireInfo in fireNode)
                            {
                                if (fireInfo.Name == "x")
                                {
                                    fire.x = float.Parse(fireInfo.InnerText);
                                }
                                else if (fireInfo.Name == "y")
                                {
                                    fire.y = float.Parse(fireInfo.InnerText);
                                }
                            }
                            if (fires == null)
                            {
                                fires = new List<ShipFire>();
                            }
                            fires.Add(fire);
                        }
                    }
                    else if (property.Name == "shipType")
                    {
                        // A ship element without shipType leaves ship null and is not added, once
                        // its other branches are done.
                        ship = ShipGenerator.generateShipByString(property.InnerText);
                    }
                    else if (property.Name == "name")
                    {
                        ship.shipName = property.InnerText;
                    }
                    else if (property.Name == "id")
                    {
                        // A blank id becomes unk followed by a random number from 0 to 99999; the
                        // new id is not written back until the next save.
                        if (property.InnerText == null || property.InnerText == "")
                        {
                            ship.id = "unk" + UnityEngine.Random.Range(0, 100000);
                        }
                        else
                        {
                            ship.id = property.InnerText;
                        }
                    }
                    else if (property.Name == "shields")
                    {
                        ship.shields = float.Parse(property.InnerText);
                    }
                    else if (property.Name == "armor")
                    {
                        ship.armor = float.Parse(property.InnerText);
                    }
                    else if (property.Name == "usedEN")
                    {
                        ship.currentEnergy = int.Parse(property.InnerText);
                    }
                    else if (property.Name == "engEN")
                    {
                        ship.engineEnergy = int.Parse(property.InnerText);
                    }
                    else if (property.Name == "eqEN")
                    {
                        ship.weaponEnergy = int.Parse(property.InnerText);
                    }
                    else if (property.Name == "sysEN")
                    {
                        ship.systemEnergy = int.Parse(property.InnerText);
                    }
                    else if (property.Name == "currentGuns")
                    {
                        foreach (XmlNode gunNode in property)
                        {
                            ShipGun gun = null;
                            // 99 marks a slot that was never read. A SaveString of null leaves gun
                            // null, and the slot branch requires a gun, so the empty slots
                            // saveGunDataNode writes are skipped: SaveString null with slot 2
                            // leaves gun null and slot 99, and nothing is added.
                            int slot = 99;
                            foreach (XmlNode gunInfo in gunNode)
                            {
                                // The slot element must follow SaveString, as saveGunDataNode
                                // writes it, or it is ignored because gun is still null.
                                if (gunInfo.Name == "SaveString" && gunInfo.InnerText != "null")
                                {
                                    gun = MasterItemGenerator.generateShipGunByString(gunInfo.InnerText);
                                }
                                else if (gunInfo.Name == "slot" && gun != null)
                                {
                                    slot = int.Parse(gunInfo.InnerText);
                                }
                            }
                            if (gun != null && slot != 99)
                            {
                                ship.addGunToShip(gun, slot);
                            }
                        }
                    }
                    else if (property.Name == "station")
                    {
                        // Within a station, savenamestring must precede damaged, power, x and y
                        // because those act on the station it creates; SaveStationData writes id
                        // first and savenamestring second, and the id is kept in a local until the
                        // station exists.
                        Stations station = null;
                        string stationId = "";
                        foreach (XmlNode stationInfo in property)
                        {
                            if (stationInfo.Name == "savenamestring")
                            {
                                station = MasterItemGenerator.GenerateStationByString(stationInfo.InnerText);
                            }
                            else if (stationInfo.Name == "id")
                            {
                                stationId = stationInfo.InnerText;
                            }
                            else if (stationInfo.Name == "damaged")
                            {
                                if (stationInfo.InnerText == "true")
                                {
                                    station.damageStation();
                                }
                            }
                            else if (stationInfo.Name == "power")
                            {
                                if (stationInfo.InnerText == "true")
                                {
                                    station.powerUp();
                                }
                                else
                                {
                                    station.powerDown();
                                }
                            }
                            else if (stationInfo.Name == "x")
                            {
                                station.x = float.Parse(stationInfo.InnerText);
                            }
                            else if (stationInfo.Name == "y")
                            {
                                station.y = float.Parse(stationInfo.InnerText);
                            }
                        }
                        if (station != null)
                        {
                            if (stationId != "")
                            {
                                station.id = stationId;
                            }
                            else
                            {
                                // A missing id becomes the station name, a number from 0 to 99,
                                // the letter a and another number from 0 to 99.
                                station.id = station.name + UnityEngine.Random.Range(0, 100) + "a" + UnityEngine.Random.Range(0, 100);
                            }
                            ship.addStationToList(station);
                        }
                    }
                }
                // Fires and leaks replace the ship's lists only when at least one was read, so a
                // ship saved without any keeps the lists it was built with.
                if (ship != null)
                {
                    if (leaks != null)
                    {
                        ship.leaks = leaks;
                    }
                    if (fires != null)
                    {
                        ship.fires = fires;
                    }
                    ships.Add(ship);
                }
            }
        }
        // The tutorial ship is added only when nothing was read and no slot has been selected
        // since start-up.
        if (ships.Count <= 0 && currentFileNo == 9999)
        {
            ships.Add(new TutorialShip());
        }
        return ships;
    }
    /// <summary>
    /// Collects station elements found inside ship elements that sit directly under a savedata
    /// element, each parsed by generateSpecificStationData, in document order.
    /// </summary>
    public static List<Stations> loadStationsData()
    {
        List<Stations> stations = new List<Stations>();
        foreach (XmlNode saveNode in currentSelectedSaveFile().GetElementsByTagName("savedata"))
        {
            foreach (XmlNode shipNode in saveNode.ChildNodes)
            {
                if (shipNode.Name == "ship")
                {
                    foreach (XmlNode property in shipNode.ChildNodes)
                    {
                        if (property.Name == "station")
                        {
                            Stations station = generateSpecificStationData(property);
                            stations.Add(station);
                        }
                    }
                }
            }
        }
        return stations;
    }
    /// <summary>
    /// Parses one station element into a Stations object. savenamestring swaps the placeholder for
    /// a station from MasterItemGenerator, so it must come before the other children or their
    /// values land on the discarded placeholder. Power changes only for the exact texts true or
    /// false; any other text leaves the station's power as it was built.
    /// </summary>
    private static Stations generateSpecificStationData(XmlNode node)
    {
        Stations station = new Stations();
        foreach (XmlNode property in node.ChildNodes)
        {
            if (property.Name == "savenamestring")
            {
                // Everything set before this line belongs to the placeholder and is lost with it.
                station = MasterItemGenerator.GenerateStationByString(property.InnerText);
            }
            else if (property.Name == "id")
            {
                station.id = property.InnerText;
            }
            else if (property.Name == "damage")
            {
                if (property.InnerText == "true")
                {
                    station.damageStation();
                }
            }
            else if (property.Name == "power")
            {
                if (property.InnerText == "true")
                {
                    station.powerUp();
                }
                else if (property.InnerText == "false")
                {
                    station.powerDown();
                }
            }
            else if (property.Name == "x")
            {
                station.x = float.Parse(property.InnerText);
            }
            else if (property.Name == "y")
            {
                station.y = float.Parse(property.InnerText);
            }
        }
        return station;
    }
    /// <summary>
    /// Reads each child of a captainItems element in one of two forms: a child not named items
    /// whose own text is an item string, or an items child whose name and stack children give the
    /// item and its count. Within an items child, name has to come before stack, since stack acts
    /// on the item created from name. A child with no usable name adds null to the list.
    /// </summary>
    public static List<CRInventoryItem> loadAndGetCaptainsItems()
    {
        List<CRInventoryItem> items = new List<CRInventoryItem>();
        foreach (XmlNode itemsNode in currentSelectedSaveFile().GetElementsByTagName("captainItems"))
        {
            foreach (XmlNode itemNode in itemsNode.ChildNodes)
            {
                CRInventoryItem item = null;
                // The name test is needed because an items element also has non-empty InnerText,
                // the concatenated text of its children, and would otherwise be parsed as one item
                // string.
                if (itemNode.InnerText.Length > 0 && itemNode.Name != "items")
                {
                    item = MasterItemGenerator.GenerateInventoryItemByString(itemNode.InnerText);
                }
                else
                {
                    foreach (XmlNode property in itemNode.ChildNodes)
                    {
                        if (property.Name == "name")
                        {
                            item = MasterItemGenerator.GenerateInventoryItemByString(property.InnerText);
                        }
                        if (property.Name == "stack")
                        {
                            item.numberInStack = int.Parse(property.InnerText);
                            item.updateStacks(0);
                        }
                    }
                }
                items.Add(item);
            }
        }
        return items;
    }
    /// <summary>
    /// Reads the inventory of the selected save in the shape saveInventoryItemsToNode writes, name
    /// first so the item exists before stack, index and slot are applied. Each item claims its
    /// containerIndex and slot pair; a later item on a taken pair is dropped, except on pair 0,0,
    /// where it is set aside and added after the placed items. For A and B on 0,0 and C and D on
    /// 1,2 the result is A, C, B, with D dropped.
    /// </summary>
    public static List<CRInventoryItem> loadAndGetInventoryItems()
    {
        List<CRInventoryItem> items = new List<CRInventoryItem>();
        XmlNodeList inventoryNodes = currentSelectedSaveFile().GetElementsByTagName("inventoryItems");
        List<int[]> usedSlots = new List<int[]>();
        List<CRInventoryItem> unplacedItems = new List<CRInventoryItem>();
        foreach (XmlNode inventoryNode in inventoryNodes)
        {
            foreach (XmlNode itemNode in inventoryNode.ChildNodes)
            {
                CRInventoryItem item = null;
                foreach (XmlNode property in itemNode.ChildNodes)
                {
                    if (property.Name == "name")
                    {
                        // Stack, index and slot are applied to whatever item the name created, so
                        // a name after them would discard those values.
                        item = MasterItemGenerator.GenerateInventoryItemByString(property.InnerText);
                    }
                    else if (property.Name == "stack")
                    {
                        item.numberInStack = int.Parse(property.InnerText);
                        item.updateStacks(0);
                    }
                    else if (property.Name == "index")
                    {
                        item.containerIndex = int.Parse(property.InnerText);
                    }
                    else if (property.Name == "slot")
                    {
                        item.slot = int.Parse(property.InnerText);
                    }
                }
                if (item != null)
                {
                    // usedSlots holds one two-element array per placed item, index 0 the container
                    // and index 1 the slot, searched linearly.
                    bool slotIsFree = true;
                    for (int i = 0; i < usedSlots.Count; i++)
                    {
                        if (item.containerIndex == usedSlots[i][0] && item.slot == usedSlots[i][1])
                        {
                            // At this point the stored pair equals the item's own pair, so this
                            // tests whether the clash is on 0,0, the only pair whose duplicates
                            // are kept.
                            if (usedSlots[i][0] == 0 && usedSlots[i][1] == 0)
                            {
                                unplacedItems.Add(item);
                            }
                            slotIsFree = false;
                            break;
                        }
                    }
                    if (slotIsFree)
                    {
                        int[] slot = new int[2];
                        slot[0] = item.containerIndex;
                        slot[1] = item.slot;
                        usedSlots.Add(slot);
                        items.Add(item);
                    }
                }
            }
            for (int i = 0; i < unplacedItems.Count; i++)
            {
                items.Add(unplacedItems[i]);
            }
        }
        return items;
    }
    /// <summary>
    /// Same two-form reading as loadAndGetCaptainsItems, applied to the inventoryClothes element.
    /// saveGameDataToNewFile and tempSaveGame write that element empty and saveGameData omits it,
    /// so a file they wrote yields an empty list.
    /// </summary>
    public static List<CRInventoryItem> loadAndGetInventoryClothes()
    {
        List<CRInventoryItem> items = new List<CRInventoryItem>();
        foreach (XmlNode clothesNode in currentSelectedSaveFile().GetElementsByTagName("inventoryClothes"))
        {
            foreach (XmlNode itemNode in clothesNode.ChildNodes)
            {
                CRInventoryItem item = null;
                if (itemNode.InnerText.Length > 0 && itemNode.Name != "items")
                {
                    item = MasterItemGenerator.GenerateInventoryItemByString(itemNode.InnerText);
                }
                else
                {
                    foreach (XmlNode property in itemNode.ChildNodes)
                    {
                        if (property.Name == "name")
                        {
                            item = MasterItemGenerator.GenerateInventoryItemByString(property.InnerText);
                        }
                        if (property.Name == "stack")
                        {
                            item.numberInStack = int.Parse(property.InnerText);
                            item.updateStacks(0);
                        }
                    }
                }
                items.Add(item);
            }
        }
        return items;
    }
    /// <summary>
    /// Hands out the crewman elements of the selected save themselves, so changes made through them
    /// edit that document in memory.
    /// </summary>
    public static List<XmlNode> getRawCrewmanXMLData()
    {
        List<XmlNode> crewNodes = new List<XmlNode>();
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("crewman"))
        {
            if (node.Name == "crewman")
            {
                crewNodes.Add(node);
            }
        }
        return crewNodes;
    }
    /// <summary>
    /// Builds the crew of the selected save through createCrewmenDataFromNode. Crewmen with health
    /// 0 or less are kept but hidden.
    /// </summary>
    public static List<Crewmen> loadandGenerateCrewmenData()
    {
        List<Crewmen> crew = new List<Crewmen>();
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("crewman"))
        {
            if (node.Name == "crewman")
            {
                Crewmen crewman = createCrewmenDataFromNode(node);
                // Hidden crewmen still go through the filter below and stay in the list.
                if (crewman.getHealth() <= 0)
                {
                    crewman.isVisible = false;
                }
                //the tutorial captain only stays while the tutorial is running
                if (crewman.firstName != "CPT. Edward" || (!getFinishedTutorial() && GetTutorialLevel() <= 8))
                {
                    crewman.pingHealth();
                    crew.Add(crewman);
                    crewman.setNewHoverText(crewman.firstName + " " + crewman.lastName);
                    crewman.sortZ = 5;
                }
            }
        }
        return crew;
    }
    /// <summary>
    /// Turns one crewman element into a live Crewmen. Values are gathered into locals in one pass
    /// over the children and applied afterwards in a fixed order: body, health, duty, armor, gun,
    /// stats, item, personality, brain slug, trait visuals, needs, off-ship position, experience
    /// and repair level. A race element, or a skin element when race was blank, replaces the
    /// crewman object, so anything set on the previous object by earlier children is lost;
    /// SaveCrewmanData writes only id and personality before race, and both go to locals.
    /// </summary>
    private static Crewmen createCrewmenDataFromNode(XmlNode node)
    {
        Crewmen crewman = new Crewmen();
        crewman.race = "";
        int pantsArmor = 0;
        int torsoArmor = 0;
        int helmetArmor = 0;
        string firstName = "";
        string lastName = "";
        int tactical = 0;
        int navigation = 0;
        int engineering = 0;
        int scanning = 0;
        int repair = 0;
        float tacticalExp = 0;
        float repairExp = 0;
        float navigationExp = 0;
        float engineeringExp = 0;
        float scanningExp = 0;
        int duty = 0;
        string torso = "";
        string pants = "";
        string helmet = "";
        string gun = "";
        string id = "";
        Vector2 position = Vector2.zero;
        float health = 0;
        float healthOriginal = 0;
        float sick = 0;
        string item = "";
        bool brainslug = false;
        int personality = 99;
        float ammo = 9999999f;
        float bored = 0;
        float hunger = 0;
        float sleep = 0;
        bool hasNeeds = false;
        bool offShip = false;
        string itemToUse = "";
        bool noRace = false;
        // Armor values further down are restored only when the slot of currentFileNo was saved on
        // a planet, because only then does GetPlanetString return a name.
        string planetString = GetPlanetString(currentFileNo);
        foreach (XmlNode property in node.ChildNodes)
        {
            if (property.Name == "id")
            {
                id = property.InnerText;
            }
            else if (property.Name == "personality")
            {
                personality = int.Parse(property.InnerText);
            }
            else if (property.Name == "race")
            {
                if (property.InnerText == "" || property.InnerText == " ")
                {
                    noRace = true;
                }
                else
                {
                    // The replacement object comes from CrewGenerator for the stored race text,
                    // and the race field set to empty above belongs to the discarded default
                    // object.
                    crewman = CrewGenerator.generateRaceObjectFromString(property.InnerText);
                }
            }
            else if (property.Name == "itemToUse")
            {
                itemToUse = property.InnerText;
            }
            else if (property.Name == "FirstName")
            {
                crewman.firstName = property.InnerText;
                firstName = property.InnerText;
            }
            else if (property.Name == "brainslug")
            {
                if (property.InnerText == "true")
                {
                    brainslug = true;
                }
            }
            else if (property.Name == "LastName")
            {
                crewman.lastName = property.InnerText;
                lastName = property.InnerText;
            }
            else if (property.Name == "health")
            {
                health = float.Parse(property.InnerText);
            }
            else if (property.Name == "healthOG")
            {
                healthOriginal = int.Parse(property.InnerText);
            }
            else if (property.Name == "skin")
            {
                //old saves kept the race in the skin
                if (noRace && CrewGenerator.generateRaceObjectFromString(property.InnerText).race != "")
                {
                    // The skin text is tried as a race only when race was blank, and the object is
                    // swapped only if that attempt yields a non-empty race; skinColor is then set
                    // on whichever object is current.
                    crewman = CrewGenerator.generateRaceObjectFromString(property.InnerText);
                }
                // Set after the possible swap, so the skin color always lands on the object that
                // is returned.
                crewman.skinColor = property.InnerText;
            }
            else if (property.Name == "gender")
            {
                if (property.InnerText == "male")
                {
                    crewman.isMale = true;
                }
                else if (property.InnerText == "female")
                {
                    crewman.isFemale = true;
                }
            }
            else if (property.Name == "hair")
            {
                crewman.hairColor = property.InnerText;
            }
            else if (property.Name == "sick")
            {
                sick = float.Parse(property.InnerText);
            }
            else if (property.Name == "x")
            {
                // x and y set both the position and the desired position, so the crewman does not
                // walk off after loading, and are copied into position for the special NPC
                // branches.
                crewman.x = float.Parse(property.InnerText);
                crewman.desiredPosition.x = float.Parse(property.InnerText);
                position.x = crewman.x;
            }
            else if (property.Name == "y")
            {
                crewman.y = float.Parse(property.InnerText);
                crewman.desiredPosition.y = float.Parse(property.InnerText);
                position.y = crewman.y;
            }
            else if (property.Name == "fleetIndex")
            {
                // The fleet index goes through loadSavedFleetIndex at once, on the current object,
                // which is why it must not come before race in the element.
                crewman.loadSavedFleetIndex(int.Parse(property.InnerText));
            }
            else if (property.Name == "pants")
            {
                if (property.InnerText != "")
                {
                    pants = property.InnerText;
                }
            }
            else if (property.Name == "pantsArmor" && property.InnerText != "")
            {
                pantsArmor = int.Parse(property.InnerText);
            }
            else if (property.Name == "helmet")
            {
                helmet = property.InnerText;
            }
            else if (property.Name == "helmetArmor" && property.InnerText != "")
            {
                helmetArmor = int.Parse(property.InnerText);
            }
            else if (property.Name == "torso")
            {
                if (property.InnerText != "")
                {
                    torso = property.InnerText;
                }
            }
            else if (property.Name == "torsoArmor" && property.InnerText != "")
            {
                torsoArmor = int.Parse(property.InnerText);
            }
            else if (property.Name == "trait")
            {
                // Traits and upgrades are added as they are met, so a crewman can carry any number
                // of trait and upgrades elements, one entry each.
                crewman.addTrait(CrewGenerator.generateTraitFromString(property.InnerText));
            }
            else if (property.Name == "upgrades")
            {
                crewman.addUpgrade(MasterItemGenerator.GenerateUpgradeByString(property.InnerText));
            }
            else if (property.Name == "duty")
            {
                duty = int.Parse(property.InnerText);
            }
            else if (property.Name == "tactical")
            {
                tactical = int.Parse(property.InnerText);
            }
            else if (property.Name == "tacticalEXP")
            {
                tacticalExp = float.Parse(property.InnerText);
            }
            else if (property.Name == "engineering")
            {
                engineering = int.Parse(property.InnerText);
            }
            else if (property.Name == "engineeringEXP")
            {
                engineeringExp = float.Parse(property.InnerText);
            }
            else if (property.Name == "scanning")
            {
                scanning = int.Parse(property.InnerText);
            }
            else if (property.Name == "scanningEXP")
            {
                scanningExp = float.Parse(property.InnerText);
            }
            else if (property.Name == "navigation")
            {
                navigation = int.Parse(property.InnerText);
            }
            else if (property.Name == "navigationEXP")
            {
                navigationExp = float.Parse(property.InnerText);
            }
            else if (property.Name == "repair")
            {
                repair = int.Parse(property.InnerText);
            }
            else if (property.Name == "repairEXP")
            {
                repairExp = float.Parse(property.InnerText);
            }
            else if (property.Name == "bored" && property.InnerText != null && property.InnerText != "")
            {
                // Needs count as stored only when the element has text; an empty bored, sleepy or
                // hungry element is skipped without setting hasNeeds.
                hasNeeds = true;
                bored = float.Parse(property.InnerText);
            }
            else if (property.Name == "sleepy" && property.InnerText != null && property.InnerText != "")
            {
                hasNeeds = true;
                sleep = float.Parse(property.InnerText);
            }
            else if (property.Name == "hungry" && property.InnerText != null && property.InnerText != "")
            {
                hasNeeds = true;
                hunger = float.Parse(property.InnerText);
            }
            else if (property.Name == "gun" && property.InnerText != null && property.InnerText != "")
            {
                gun = property.InnerText;
            }
            else if (property.Name == "ammo" && property.InnerText != null && property.InnerText != "")
            {
                ammo = float.Parse(property.InnerText);
            }
            else if (property.Name == "item" && property.InnerText != null && property.InnerText != "")
            {
                item = property.InnerText;
            }
            else if (property.Name == "offship")
            {
                // The mere presence of offship marks the crewman, whatever its text;
                // SaveCrewmanData writes it only for crewmen standing on the current planet map.
                offShip = true;
            }
        }
        //special npcs are generated by their id
        if (id == "internetjanitor")
        {
            // Each special id returns early with a freshly generated NPC, so stats, armor, traits,
            // needs, experience and carried item of the stored element are not applied; position,
            // itemToUse, health and, for three of them, the stored names are.
            Crewmen npc = CrewGenerator.generateSpecialNPC("internetjanitor");
            npc.setTotallyAtPosition(position);
            npc.giveSelectorText("");
            if (itemToUse != "")
            {
                npc.itemToUse = itemToUse;
            }
            npc.setHealth(health);
            return npc;
        }
        if (id == "iraelas")
        {
            Crewmen npc = CrewGenerator.generateSpecialNPC("iraelas");
            npc.giveSelectorText("");
            npc.setTotallyAtPosition(position);
            if (itemToUse != "")
            {
                npc.itemToUse = itemToUse;
            }
            if (gun != "")
            {
                crewman.swapGun(MasterItemGenerator.generatePlayerGunByInt(gun));
                if (crewman.getGun() != null && ammo != 9999999f)
                {
                    crewman.getGun().currentAmmo = ammo;
                }
            }
            // A stored name counts only when it is neither empty nor a single space; otherwise the
            // generated NPC keeps its own name.
            if (firstName != "" && firstName != " ")
            {
                npc.firstName = firstName;
            }
            if (lastName != "" && lastName != " ")
            {
                npc.lastName = lastName;
            }
            npc.setHealth(health);
            return npc;
        }
        if (id == "blackdog")
        {
            Crewmen npc = CrewGenerator.generateSpecialNPC("blackdog");
            npc.giveSelectorText("");
            npc.setTotallyAtPosition(position);
            if (itemToUse != "")
            {
                npc.itemToUse = itemToUse;
            }
            npc.setHealth(health);
            if (firstName != "" && firstName != " ")
            {
                npc.firstName = firstName;
            }
            if (lastName != "" && lastName != " ")
            {
                npc.lastName = lastName;
            }
            return npc;
        }
        if (id == "yellowdog")
        {
            Crewmen npc = CrewGenerator.generateSpecialNPC("yellowdog");
            npc.setTotallyAtPosition(position);
            npc.giveSelectorText("");
            if (itemToUse != "")
            {
                npc.itemToUse = itemToUse;
            }
            npc.setHealth(health);
            if (firstName != "" && firstName != " ")
            {
                npc.firstName = firstName;
            }
            if (lastName != "" && lastName != " ")
            {
                npc.lastName = lastName;
            }
            return npc;
        }
        // From here on the regular crewman is assembled; the body is created after the id is set
        // and before health and equipment are applied.
        crewman.id = id;
        CrewGenerator.createBody(crewman);
        crewman.sickCounter = sick;
        crewman.setOriginalHealth(healthOriginal);
        crewman.setHealth(health);
        crewman.autoStation = duty;
        // A missing or zero healthOG leaves the original health at 0, which is raised to 30;
        // SaveCrewmanData writes 30 in the matching case.
        if (crewman.GetHpOriginal() == 0)
        {
            crewman.SetHpOriginal(30);
        }
        //armor keeps its damage only while on a planet
        if (torso != "")
        {
            // Each armor piece is generated with 0 and equipped, and its armorValue is replaced by
            // the stored number only on a planet; an empty stored value was skipped by the parse
            // guard, so the number is then 0.
            CrewArmor torsoPiece = MasterItemGenerator.generateArmorByString(torso, 0);
            crewman.swapChestpeice(torsoPiece);
            if (planetString != "")
            {
                torsoPiece.armorValue = torsoArmor;
            }
        }
        if (pants != "")
        {
            CrewArmor pantsPiece = MasterItemGenerator.generateArmorByString(pants, 0);
            crewman.swapLeggings(pantsPiece);
            if (planetString != "")
            {
                pantsPiece.armorValue = pantsArmor;
            }
        }
        if (helmet != "")
        {
            CrewArmor helmetPiece = MasterItemGenerator.generateArmorByString(helmet, 0);
            crewman.swapHelmet(helmetPiece);
            if (planetString != "")
            {
                helmetPiece.armorValue = helmetArmor;
            }
        }
        if (gun != "")
        {
            crewman.swapGun(MasterItemGenerator.generatePlayerGunByInt(gun));
            // 9999999 is the starting value of the ammo local, so ammo is applied only when an
            // ammo element had text, which SaveCrewmanData writes only on a planet and when the
            // gun is not full.
            if (crewman.getGun() != null && ammo != 9999999f)
            {
                crewman.getGun().currentAmmo = ammo;
            }
        }
        // setStats takes navigation, engineering, scanning and tactical in that order; repair is
        // applied separately at the end through SetRepLevel.
        crewman.setStats(navigation, engineering, scanning, tactical);
        if (itemToUse != "")
        {
            crewman.itemToUse = itemToUse;
        }
        if (item != "")
        {
            // Items are stored as saveName,count; an entry ending in ,3 gets updateStacks(2) on
            // the generated item, and text without a comma adds the item as generated.
            string[] itemParts = item.Split(',');
            if (itemParts.Length > 1)
            {
                CRInventoryItem stackedItem = MasterItemGenerator.GenerateInventoryItemByString(itemParts[0]);
                stackedItem.updateStacks(int.Parse(itemParts[1]) - 1);
                crewman.addItemToInventory(stackedItem);
            }
            else
            {
                crewman.addItemToInventory(MasterItemGenerator.GenerateInventoryItemByString(item));
            }
        }
        crewman.personalityType = personality;
        if (brainslug)
        {
            crewman.addBrainSlug();
        }
        foreach (Trait trait in crewman.getAllTraits())
        {
            if (trait.blueMyself)
            {
                crewman.BlueMyself();
            }
        }
        // Needs are applied only if at least one of bored, sleepy or hungry had text; then all
        // three are set, any missing one as 0.
        if (hasNeeds)
        {
            crewman.SetHunger(hunger);
            crewman.SetSleep(sleep);
            crewman.SetBored(bored);
        }
        if (offShip)
        {
            // offShipPosition takes the crewman's current position, which at this point is the
            // stored x and y.
            crewman.offShipPosition = crewman.GetPosition();
        }
        crewman.repEXP = repairExp;
        crewman.navEXP = navigationExp;
        crewman.scanEXP = scanningExp;
        crewman.engEXP = engineeringExp;
        crewman.tactEXP = tacticalExp;
        crewman.SetRepLevel(repair);
        return crewman;
    }
    /// <summary>
    /// Builds a complete savedata document from the live managers and writes it to slot fileNO,
    /// making it that slot's document and marking the slot occupied; currentFileNo is not changed.
    /// User preferences are saved next, then every unsaved planet snapshot of the current game id
    /// is written to its own file, and savedPlanets is cleared unless slot 4 is selected. For
    /// fileNO outside 1 to 3 the document is built and dropped and no planets are written.
    /// </summary>
    public static void saveGameDataToNewFile(int fileNO)
    {
        if (!CrewmenManager.onPlanet)
        {
            TextAlertManager.newSingleStringAlert("saved game");
        }
        else
        {
            TextAlertManager.newHUDdetailstring("saved game");
        }
        // The element set is the same as in tempSaveGame. Readers look up these top-level elements
        // by tag name, so their order inside savedata is not relied on; order matters only inside
        // crewman, ship, station, gun and planet elements.
        XmlDocument newDoc = new XmlDocument();
        XmlNode saveNode = newDoc.CreateElement("savedata");
        newDoc.AppendChild(saveNode);
        // sfid is the game id that ties this save to its planet files; GetGameId reads it back and
        // HandleOldGameIDS keeps files carrying it.
        XmlNode idNode = newDoc.CreateElement("sfid");
        idNode.InnerText = StatsAndModiferManager.id;
        saveNode.AppendChild(idNode);
        XmlNode tutorialNode = newDoc.CreateElement("tutorialComplete");
        saveNode.AppendChild(tutorialNode);
        if (StatsAndModiferManager.tutorialComplete)
        {
            tutorialNode.InnerText = "true";
        }
        else
        {
            tutorialNode.InnerText = "false";
        }
        XmlNode tutorialLevelNode = newDoc.CreateElement("tutorialLevel");
        saveNode.AppendChild(tutorialLevelNode);
        tutorialLevelNode.InnerText = TutorialManager.TutorialLevel().ToString();
        XmlNode moneyNode = newDoc.CreateElement("money");
        saveNode.AppendChild(moneyNode);
        moneyNode.InnerText = StatsAndModiferManager.getDY().ToString();
        XmlNode repNode = newDoc.CreateElement("reputation");
        saveNode.AppendChild(repNode);
        saveReputationsToNode(repNode, newDoc);
        XmlNode dateNode = newDoc.CreateElement("datetime");
        dateNode.InnerText = DateTime.Now.ToString();
        saveNode.AppendChild(dateNode);
        XmlNode gameTimeNode = newDoc.CreateElement("gametime");
        // gametime holds the game clock in the dash-separated form that GetSavedGameTime returns
        // and CheckAndDeleteOldPlanetSaves splits into days, hours and minutes.
        gameTimeNode.InnerText = StatsAndModiferManager.GetTimeString();
        saveNode.AppendChild(gameTimeNode);
        XmlNode crewNode = newDoc.CreateElement("crew");
        saveNode.AppendChild(crewNode);
        foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
        {
            // Crewmen at 0 health or marked dead are left out, so they are gone after loading
            // rather than hidden.
            if (crewman.getHealth() > 0 && !crewman.isDead())
            {
                SaveCrewmanData(crewman, crewNode, newDoc);
            }
        }
        // atPlanet records only whether StarmapManager has a current star system; whether the crew
        // stands on a planet is recorded by the onplanet element below.
        XmlNode atPlanetNode = newDoc.CreateElement("atPlanet");
        atPlanetNode.InnerText = "false";
        if (StarmapManager.CurrentStarSystem != null)
        {
            atPlanetNode.InnerText = "true";
        }
        saveNode.AppendChild(atPlanetNode);
        // onplanet is added only while the crew is on a planet, and its name is what
        // LoadPlanetPhase and GetPlanetString look for.
        if (CrewmenManager.onPlanet)
        {
            XmlNode onPlanetNode = newDoc.CreateElement("onplanet");
            saveNode.AppendChild(onPlanetNode);
            appendNodeWithPlanetData(PlanetManager.getLevel().area.saveString, PlanetManager.getship().GetPosition(), onPlanetNode, newDoc);
        }
        XmlNode starmapNode = newDoc.CreateElement("starmap");
        saveNode.AppendChild(starmapNode);
        XmlNode eventsNode = newDoc.CreateElement("events");
        starmapNode.AppendChild(eventsNode);
        eventsNode.InnerText = StatsAndModiferManager.getEventsCompleted();
        XmlNode uniqueNode = newDoc.CreateElement("uniqueIDSused");
        uniqueNode.InnerText = StatsAndModiferManager.getUniqueIDs();
        starmapNode.AppendChild(uniqueNode);
        XmlNode planetsCompleteNode = newDoc.CreateElement("planetsComplete");
        planetsCompleteNode.InnerText = StatsAndModiferManager.getCompletedPlanets();
        starmapNode.AppendChild(planetsCompleteNode);
        XmlNode zonesNode = newDoc.CreateElement("planetZones");
        zonesNode.InnerText = StatsAndModiferManager.getplanetZoneData();
        starmapNode.AppendChild(zonesNode);
        XmlNode keyringNode = newDoc.CreateElement("keyring");
        keyringNode.InnerText = StatsAndModiferManager.getkeyringData();
        starmapNode.AppendChild(keyringNode);
        XmlNode logsNode = newDoc.CreateElement("logs");
        string logs = "";
        // Quest flags are concatenated as their decimal text, which GetQuestItems later reads one
        // character at a time.
        foreach (int questItem in StatsAndModiferManager.GetQuestItems())
        {
            logs += questItem.ToString();
        }
        logsNode.InnerText = logs;
        starmapNode.AppendChild(logsNode);
        XmlNode mapLevelNode = newDoc.CreateElement("maplevel");
        mapLevelNode.InnerText = StatsAndModiferManager.getMapLevel().ToString();
        starmapNode.AppendChild(mapLevelNode);
        XmlNode systemNode = newDoc.CreateElement("CurrentSystem");
        if (StarmapManager.CurrentStarSystem != null)
        {
            systemNode.InnerText = StarmapManager.CurrentStarSystem.name;
        }
        starmapNode.AppendChild(systemNode);
        XmlNode starmapX = newDoc.CreateElement("starmapX");
        XmlNode starmapY = newDoc.CreateElement("starmapY");
        starmapNode.AppendChild(starmapX);
        starmapNode.AppendChild(starmapY);
        starmapX.InnerText = StarmapManager.currentMapPos.x.ToString();
        starmapY.InnerText = StarmapManager.currentMapPos.y.ToString();
        XmlNode shipsNode = newDoc.CreateElement("ships");
        saveNode.AppendChild(shipsNode);
        foreach (Ship ship in ShipManager.getAllShips())
        {
            // Ships with no armor left are not saved; the ship element is appended before
            // saveShipData fills it, and currentGuns is added after the ship data.
            if (ship.armor > 0)
            {
                XmlNode shipNode = newDoc.CreateElement("ship");
                shipsNode.AppendChild(shipNode);
                saveShipData(shipNode, newDoc, ship, ship.getAllStations());
                XmlNode gunsNode = newDoc.CreateElement("currentGuns");
                shipNode.AppendChild(gunsNode);
                saveGunDataNode(gunsNode, newDoc, ship.getGuns());
            }
        }
        XmlNode inventoryNode = newDoc.CreateElement("inventoryItems");
        saveNode.AppendChild(inventoryNode);
        saveInventoryItemsToNode(inventoryNode, newDoc, UI_Inventory.GetItems());
        // inventoryClothes is appended with no children.
        XmlNode clothesNode = newDoc.CreateElement("inventoryClothes");
        saveNode.AppendChild(clothesNode);
        XmlNode enemyNode = newDoc.CreateElement("enemyShips");
        saveEncounter(enemyNode, newDoc);
        saveNode.AppendChild(enemyNode);
        if (fileNO == 1)
        {
            // clearSaveData first saves a blank file for the slot, and the new document is saved
            // over it on the next line.
            clearSaveData(1);
            newDoc.Save("Assets/Resources/SaveData/save1.xml");
            saveFile1 = newDoc;
            save1HasData = true;
        }
        else if (fileNO == 2)
        {
            clearSaveData(2);
            newDoc.Save("Assets/Resources/SaveData/save2.xml");
            saveFile2 = newDoc;
            save2HasData = true;
        }
        else if (fileNO == 3)
        {
            clearSaveData(3);
            newDoc.Save("Assets/Resources/SaveData/save3.xml");
            saveFile3 = newDoc;
            save3HasData = true;
        }
        SettingsManager.saveUserPrefs();
        //write the planets of this game to their files
        if (fileNO >= 1 && fileNO <= 3 && savedPlanets != null)
        {
            // Only snapshots of the running game id are written; snapshots of other ids are
            // cleared with the rest below without being saved.
            for (int i = 0; i < savedPlanets.Count; i++)
            {
                if (savedPlanets[i].gameID == StatsAndModiferManager.id)
                {
                    savedPlanets[i].document.Save(savedPlanets[i].filepath);
                }
            }
            // With slot 4 selected the snapshots stay in memory after being written, so a later
            // save still has them.
            if (currentFileNo != 4)
            {
                savedPlanets.Clear();
            }
        }
    }
    /// <summary>
    /// Snapshots the whole game into the in-memory tempSave and selects it as slot 4, so the
    /// readers work from it afterwards; no game data reaches disk, though user preferences are
    /// saved. It only logs and returns when no ship has armor above 0 or no crewman has health
    /// above 0. The content matches what saveGameDataToNewFile builds, and savedPlanets is left
    /// untouched.
    /// </summary>
    public static void tempSaveGame()
    {
        bool noShipLeft = true;
        bool noCrewLeft = true;
        foreach (Ship ship in ShipManager.getAllShips())
        {
            if (ship.armor > 0)
            {
                noShipLeft = false;
                break;
            }
        }
        foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
        {
            if (crewman.getHealth() > 0)
            {
                noCrewLeft = false;
                break;
            }
        }
        // Either check failing keeps the previous temporary save, if any, and hasTempSave keeps
        // its value.
        if (noShipLeft || noCrewLeft)
        {
            UnityEngine.Debug.Log("can't temp save");
            return;
        }
        hasTempSave = true;
        // The old document is emptied before being replaced, which also empties it for any caller
        // still holding the previous tempSave reference.
        if (tempSave == null)
        {
            tempSave = new XmlDocument();
        }
        else
        {
            tempSave.RemoveAll();
        }
        XmlDocument newDoc = new XmlDocument();
        XmlNode saveNode = newDoc.CreateElement("savedata");
        newDoc.AppendChild(saveNode);
        XmlNode idNode = newDoc.CreateElement("sfid");
        idNode.InnerText = StatsAndModiferManager.id;
        saveNode.AppendChild(idNode);
        XmlNode tutorialNode = newDoc.CreateElement("tutorialComplete");
        saveNode.AppendChild(tutorialNode);
        if (StatsAndModiferManager.tutorialComplete)
        {
            tutorialNode.InnerText = "true";
        }
        else
        {
            tutorialNode.InnerText = "false";
        }
        XmlNode tutorialLevelNode = newDoc.CreateElement("tutorialLevel");
        saveNode.AppendChild(tutorialLevelNode);
        tutorialLevelNode.InnerText = TutorialManager.TutorialLevel().ToString();
        XmlNode moneyNode = newDoc.CreateElement("money");
        saveNode.AppendChild(moneyNode);
        XmlNode repNode = newDoc.CreateElement("reputation");
        saveNode.AppendChild(repNode);
        saveReputationsToNode(repNode, newDoc);
        moneyNode.InnerText = StatsAndModiferManager.getDY().ToString();
        XmlNode dateNode = newDoc.CreateElement("datetime");
        dateNode.InnerText = DateTime.Now.ToString();
        saveNode.AppendChild(dateNode);
        XmlNode gameTimeNode = newDoc.CreateElement("gametime");
        gameTimeNode.InnerText = StatsAndModiferManager.GetTimeString();
        saveNode.AppendChild(gameTimeNode);
        XmlNode crewNode = newDoc.CreateElement("crew");
        saveNode.AppendChild(crewNode);
        foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
        {
            if (crewman.getHealth() > 0 && !crewman.isDead())
            {
                SaveCrewmanData(crewman, crewNode, newDoc);
            }
        }
        XmlNode atPlanetNode = newDoc.CreateElement("atPlanet");
        atPlanetNode.InnerText = "false";
        if (StarmapManager.CurrentStarSystem != null)
        {
            atPlanetNode.InnerText = "true";
        }
        saveNode.AppendChild(atPlanetNode);
        if (CrewmenManager.onPlanet)
        {
            XmlNode onPlanetNode = newDoc.CreateElement("onplanet");
            saveNode.AppendChild(onPlanetNode);
            appendNodeWithPlanetData(PlanetManager.getLevel().area.saveString, PlanetManager.getship().GetPosition(), onPlanetNode, newDoc);
        }
        XmlNode starmapNode = newDoc.CreateElement("starmap");
        saveNode.AppendChild(starmapNode);
        XmlNode eventsNode = newDoc.CreateElement("events");
        starmapNode.AppendChild(eventsNode);
        eventsNode.InnerText = StatsAndModiferManager.getEventsCompleted();
        XmlNode uniqueNode = newDoc.CreateElement("uniqueIDSused");
        uniqueNode.InnerText = StatsAndModiferManager.getUniqueIDs();
        starmapNode.AppendChild(uniqueNode);
        XmlNode planetsCompleteNode = newDoc.CreateElement("planetsComplete");
        planetsCompleteNode.InnerText = StatsAndModiferManager.getCompletedPlanets();
        starmapNode.AppendChild(planetsCompleteNode);
        XmlNode zonesNode = newDoc.CreateElement("planetZones");
        zonesNode.InnerText = StatsAndModiferManager.getplanetZoneData();
        starmapNode.AppendChild(zonesNode);
        XmlNode keyringNode = newDoc.CreateElement("keyring");
        keyringNode.InnerText = StatsAndModiferManager.getkeyringData();
        starmapNode.AppendChild(keyringNode);
        XmlNode logsNode = newDoc.CreateElement("logs");
        string logs = "";
        foreach (int questItem in StatsAndModiferManager.GetQuestItems())
        {
            logs += questItem.ToString();
        }
        logsNode.InnerText = logs;
        starmapNode.AppendChild(logsNode);
        XmlNode mapLevelNode = newDoc.CreateElement("maplevel");
        mapLevelNode.InnerText = StatsAndModiferManager.getMapLevel().ToString();
        starmapNode.AppendChild(mapLevelNode);
        XmlNode systemNode = newDoc.CreateElement("CurrentSystem");
        if (StarmapManager.CurrentStarSystem != null)
        {
            systemNode.InnerText = StarmapManager.CurrentStarSystem.name;
        }
        starmapNode.AppendChild(systemNode);
        XmlNode starmapX = newDoc.CreateElement("starmapX");
        XmlNode starmapY = newDoc.CreateElement("starmapY");
        starmapNode.AppendChild(starmapX);
        starmapNode.AppendChild(starmapY);
        starmapX.InnerText = StarmapManager.currentMapPos.x.ToString();
        starmapY.InnerText = StarmapManager.currentMapPos.y.ToString();
        XmlNode shipsNode = newDoc.CreateElement("ships");
        saveNode.AppendChild(shipsNode);
        foreach (Ship ship in ShipManager.getAllShips())
        {
            if (ship.armor > 0)
            {
                XmlNode shipNode = newDoc.CreateElement("ship");
                shipsNode.AppendChild(shipNode);
                saveShipData(shipNode, newDoc, ship, ship.getAllStations());
                XmlNode gunsNode = newDoc.CreateElement("currentGuns");
                shipNode.AppendChild(gunsNode);
                saveGunDataNode(gunsNode, newDoc, ship.getGuns());
            }
        }
        XmlNode inventoryNode = newDoc.CreateElement("inventoryItems");
        saveNode.AppendChild(inventoryNode);
        saveInventoryItemsToNode(inventoryNode, newDoc, UI_Inventory.GetItems());
        XmlNode clothesNode = newDoc.CreateElement("inventoryClothes");
        saveNode.AppendChild(clothesNode);
        XmlNode enemyNode = newDoc.CreateElement("enemyShips");
        saveEncounter(enemyNode, newDoc);
        saveNode.AppendChild(enemyNode);
        tempSave = newDoc;
        // Selecting slot 4 makes currentSelectedSaveFile return this snapshot, and saveGameData or
        // saveGameAsIs then write nothing to disk until another slot is selected.
        currentFileNo = 4;
        SettingsManager.saveUserPrefs();
    }
    /// <summary>
    /// Rewrites the currently selected slot from the live managers. clearSaveData blanks the slot
    /// on disk first, then the new document is saved over it, kept as the slot document and flagged
    /// occupied. For slot 4 or any other number nothing is written, though the document is still
    /// built. Unlike saveGameDataToNewFile it writes no inventoryClothes element, and it clears
    /// savedPlanets after writing the current game's snapshots whenever a disk slot is selected.
    /// </summary>
    public static void saveGameData()
    {
        if (!CrewmenManager.onPlanet)
        {
            TextAlertManager.newSingleStringAlert("saved game");
        }
        else
        {
            TextAlertManager.newHUDdetailstring("saved game");
        }
        // For slots 1 to 3 the file on disk is blank from here until the save further down.
        clearSaveData(currentFileNo);
        XmlDocument newDoc = new XmlDocument();
        XmlNode saveNode = newDoc.CreateElement("savedata");
        newDoc.AppendChild(saveNode);
        XmlNode idNode = newDoc.CreateElement("sfid");
        idNode.InnerText = StatsAndModiferManager.id;
        saveNode.AppendChild(idNode);
        XmlNode tutorialNode = newDoc.CreateElement("tutorialComplete");
        saveNode.AppendChild(tutorialNode);
        if (StatsAndModiferManager.tutorialComplete)
        {
            tutorialNode.InnerText = "true";
        }
        else
        {
            tutorialNode.InnerText = "false";
        }
        XmlNode tutorialLevelNode = newDoc.CreateElement("tutorialLevel");
        saveNode.AppendChild(tutorialLevelNode);
        tutorialLevelNode.InnerText = TutorialManager.TutorialLevel().ToString();
        XmlNode dateNode = newDoc.CreateElement("datetime");
        dateNode.InnerText = DateTime.Now.ToString();
        saveNode.AppendChild(dateNode);
        XmlNode gameTimeNode = newDoc.CreateElement("gametime");
        gameTimeNode.InnerText = StatsAndModiferManager.GetTimeString();
        saveNode.AppendChild(gameTimeNode);
        XmlNode moneyNode = newDoc.CreateElement("money");
        saveNode.AppendChild(moneyNode);
        moneyNode.InnerText = StatsAndModiferManager.getDY().ToString();
        XmlNode repNode = newDoc.CreateElement("reputation");
        saveNode.AppendChild(repNode);
        saveReputationsToNode(repNode, newDoc);
        XmlNode crewNode = newDoc.CreateElement("crew");
        saveNode.AppendChild(crewNode);
        foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
        {
            if (crewman.getHealth() > 0 && !crewman.isDead())
            {
                SaveCrewmanData(crewman, crewNode, newDoc);
            }
        }
        XmlNode atPlanetNode = newDoc.CreateElement("atPlanet");
        atPlanetNode.InnerText = "false";
        if (StarmapManager.CurrentStarSystem != null)
        {
            atPlanetNode.InnerText = "true";
        }
        saveNode.AppendChild(atPlanetNode);
        if (CrewmenManager.onPlanet)
        {
            XmlNode onPlanetNode = newDoc.CreateElement("onplanet");
            saveNode.AppendChild(onPlanetNode);
            appendNodeWithPlanetData(PlanetManager.getLevel().area.saveString, PlanetManager.getship().GetPosition(), onPlanetNode, newDoc);
        }
        XmlNode starmapNode = newDoc.CreateElement("starmap");
        saveNode.AppendChild(starmapNode);
        XmlNode eventsNode = newDoc.CreateElement("events");
        starmapNode.AppendChild(eventsNode);
        eventsNode.InnerText = StatsAndModiferManager.getEventsCompleted();
        XmlNode mapLevelNode = newDoc.CreateElement("maplevel");
        mapLevelNode.InnerText = StatsAndModiferManager.getMapLevel().ToString();
        starmapNode.AppendChild(mapLevelNode);
        XmlNode uniqueNode = newDoc.CreateElement("uniqueIDSused");
        uniqueNode.InnerText = StatsAndModiferManager.getUniqueIDs();
        starmapNode.AppendChild(uniqueNode);
        XmlNode planetsCompleteNode = newDoc.CreateElement("planetsComplete");
        planetsCompleteNode.InnerText = StatsAndModiferManager.getCompletedPlanets();
        starmapNode.AppendChild(planetsCompleteNode);
        XmlNode zonesNode = newDoc.CreateElement("planetZones");
        zonesNode.InnerText = StatsAndModiferManager.getplanetZoneData();
        starmapNode.AppendChild(zonesNode);
        XmlNode keyringNode = newDoc.CreateElement("keyring");
        keyringNode.InnerText = StatsAndModiferManager.getkeyringData();
        starmapNode.AppendChild(keyringNode);
        XmlNode logsNode = newDoc.CreateElement("logs");
        string logs = "";
        foreach (int questItem in StatsAndModiferManager.GetQuestItems())
        {
            logs += questItem.ToString();
        }
        logsNode.InnerText = logs;
        starmapNode.AppendChild(logsNode);
        XmlNode systemNode = newDoc.CreateElement("CurrentSystem");
        if (StarmapManager.CurrentStarSystem != null)
        {
            systemNode.InnerText = StarmapManager.CurrentStarSystem.name;
        }
        starmapNode.AppendChild(systemNode);
        XmlNode starmapX = newDoc.CreateElement("starmapX");
        XmlNode starmapY = newDoc.CreateElement("starmapY");
        starmapNode.AppendChild(starmapX);
        starmapNode.AppendChild(starmapY);
        starmapX.InnerText = StarmapManager.currentMapPos.x.ToString();
        starmapY.InnerText = StarmapManager.currentMapPos.y.ToString();
        XmlNode shipsNode = newDoc.CreateElement("ships");
        saveNode.AppendChild(shipsNode);
        foreach (Ship ship in ShipManager.getAllShips())
        {
            if (ship.armor > 0)
            {
                XmlNode shipNode = newDoc.CreateElement("ship");
                shipsNode.AppendChild(shipNode);
                saveShipData(shipNode, newDoc, ship, ship.getAllStations());
                XmlNode gunsNode = newDoc.CreateElement("currentGuns");
                shipNode.AppendChild(gunsNode);
                saveGunDataNode(gunsNode, newDoc, ship.getGuns());
            }
        }
        XmlNode inventoryNode = newDoc.CreateElement("inventoryItems");
        saveNode.AppendChild(inventoryNode);
        saveInventoryItemsToNode(inventoryNode, newDoc, UI_Inventory.GetItems());
        XmlNode enemyNode = newDoc.CreateElement("enemyShips");
        saveEncounter(enemyNode, newDoc);
        saveNode.AppendChild(enemyNode);
        // The slot document is replaced by the new one, so edits made earlier through the append
        // methods live on only in the values the managers now hold.
        if (currentFileNo == 1)
        {
            newDoc.Save("Assets/Resources/SaveData/save1.xml");
            saveFile1 = newDoc;
            save1HasData = true;
        }
        else if (currentFileNo == 2)
        {
            newDoc.Save("Assets/Resources/SaveData/save2.xml");
            saveFile2 = newDoc;
            save2HasData = true;
        }
        else if (currentFileNo == 3)
        {
            newDoc.Save("Assets/Resources/SaveData/save3.xml");
            saveFile3 = newDoc;
            save3HasData = true;
        }
        SettingsManager.saveUserPrefs();
        //write the planets of this game to their files
        if (currentFileNo >= 1 && currentFileNo <= 3)
        {
            UnityEngine.Debug.Log("File is right");
            // Unlike saveGameDataToNewFile, the list is cleared whenever a disk slot is selected,
            // including entries of other game ids that were not written.
            if (savedPlanets != null)
            {
                UnityEngine.Debug.Log("checking " + savedPlanets.Count);
                for (int i = 0; i < savedPlanets.Count; i++)
                {
                    UnityEngine.Debug.Log(savedPlanets[i].gameID + ", " + StatsAndModiferManager.id);
                    if (savedPlanets[i].gameID == StatsAndModiferManager.id)
                    {
                        savedPlanets[i].document.Save(savedPlanets[i].filepath);
                    }
                }
                UnityEngine.Debug.Log("clearing");
                savedPlanets.Clear();
            }
        }
    }
    /// <summary>
    /// Writes up to six gun elements, one per slot index, each with SaveString and slot; a null gun
    /// is written as the text null so the loader can skip it, and indexes past the array length are
    /// omitted. An array of three with slot 1 empty writes slots 0, 1 and 2, slot 1 holding null. A
    /// null array writes nothing and leaves currentGuns empty.
    /// </summary>
    private static void saveGunDataNode(XmlNode node, XmlDocument og, ShipGun[] guns)
    {
        if (guns == null)
        {
            return;
        }
        // The loop is capped at six, so a longer array has its seventh and later guns left out.
        for (int i = 0; i < 6; i++)
        {
            if (i < guns.Length)
            {
                XmlNode gunNode = og.CreateElement("gun");
                node.AppendChild(gunNode);
                XmlNode saveStringNode = og.CreateElement("SaveString");
                gunNode.AppendChild(saveStringNode);
                XmlNode slotNode = og.CreateElement("slot");
                gunNode.AppendChild(slotNode);
                if (guns[i] != null)
                {
                    saveStringNode.InnerText = guns[i].gunString;
                }
                else
                {
                    // The literal text null is what getSavedShips tests for to skip an empty slot.
                    saveStringNode.InnerText = "null";
                }
                slotNode.InnerText = i.ToString();
            }
        }
    }
    /// <summary>
    /// Writes one items element per inventory entry with name, stack, index and slot in that order;
    /// loadAndGetInventoryItems needs name first, because the other children act on the item that
    /// name creates.
    /// </summary>
    private static void saveInventoryItemsToNode(XmlNode node, XmlDocument og, List<CRInventoryItem> items)
    {
        foreach (CRInventoryItem item in items)
        {
            XmlNode itemNode = og.CreateElement("items");
            XmlNode nameNode = og.CreateElement("name");
            itemNode.AppendChild(nameNode);
            nameNode.InnerText = item.saveName;
            XmlNode stackNode = og.CreateElement("stack");
            itemNode.AppendChild(stackNode);
            stackNode.InnerText = item.numberInStack.ToString();
            node.AppendChild(itemNode);
            XmlNode indexNode = og.CreateElement("index");
            XmlNode slotNode = og.CreateElement("slot");
            indexNode.InnerText = item.containerIndex.ToString();
            slotNode.InnerText = item.slot.ToString();
            itemNode.AppendChild(indexNode);
            itemNode.AppendChild(slotNode);
        }
    }
    /// <summary>
    /// True only when a slot's enemyShips element has a hostile child reading true; a saved
    /// non-hostile encounter, or a slot without one, returns false. Slot numbers other than 1 to 4
    /// read an empty document and return false.
    /// </summary>
    public static bool InCombat(int file)
    {
        foreach (XmlNode enemyNode in getSaveFileByNumber(file).GetElementsByTagName("enemyShips"))
        {
            foreach (XmlNode childNode in enemyNode)
            {
                if (childNode.Name == "hostile" && childNode.InnerText == "true")
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Collects the planet snapshots of the current game: unsaved ones from savedPlanets whose
    /// gameID equals StatsAndModiferManager.id, plus a fresh load of each xml file in the folder
    /// whose underscore-separated name contains an id from gameIDS or the current id. A disk file
    /// is skipped when an entry already in the result has the path folder plus name. Entries loaded
    /// from disk are tagged with the current id even when they matched another game's id, and
    /// gameIDS must already be set by HandleOldGameIDS.
    /// </summary>
    public static List<PlanetSaveData> GetSavedPlanets()
    {
        List<PlanetSaveData> temps = new List<PlanetSaveData>();
        if (savedPlanets != null)
        {
            for (int i = 0; i < savedPlanets.Count; i++)
            {
                //only add saved planets with the correct ID
                if (savedPlanets[i].gameID == StatsAndModiferManager.id)
                {
                    temps.Add(savedPlanets[i]);
                }
            }
        }
        string newFilePath = "Assets/Resources/SaveData/";

        System.IO.DirectoryInfo directory_in = new DirectoryInfo(newFilePath);
        // Get all files in the directory
        FileInfo[] saveFiles = directory_in.GetFiles("*.*");

        // The same xml-suffix and name-part test as CheckAndDeleteOldPlanetSaves decides which
        // files qualify.
        foreach (FileInfo file in saveFiles)
        {
            string filePath = newFilePath + file.Name;
            string[] idName = file.Name.Split('_');
            char f1 = file.Name[file.Name.Length - 3];
            char f2 = file.Name[file.Name.Length - 2];
            char f3 = file.Name[file.Name.Length - 1];
            string fileSaveCheck = "" + f1 + f2 + f3;
            if (fileSaveCheck == "xml" && idName != null && idName.Length > 0)
            {
                for (int i = 0; i < idName.Length; i++)
                {
                    foreach (string gameId in gameIDS)
                    {
                        if (idName[i] == gameId || idName[i] == StatsAndModiferManager.id)
                        {
                            //if the file name contains the ID check if it already exist in a list
                            bool fileAlreadyExists = true;
                            foreach (PlanetSaveData planetSave in temps)
                            {
                                    if (planetSave.filepath == newFilePath + file.Name)
                                    {
                                        fileAlreadyExists = false;
                                        break;
                                    }
                            }

                            if (fileAlreadyExists) //if it doesnt add it
                            {
                                // A disk entry gets its own freshly loaded document, so edits to
                                // it do not touch any snapshot already in savedPlanets.
                                PlanetSaveData data = new PlanetSaveData();
                                data.filepath = directory_in + file.Name;
                                data.document = new XmlDocument();
                                data.document.Load("Assets/Resources/SaveData/" + file.Name);
                                data.gameID = StatsAndModiferManager.id;
                                temps.Add(data);
                            }
                        }
                    }

                }
            }

        }

        return temps;
    }
    /// <summary>
    /// Restores a combat saved by saveEncounter from the selected save: enemy ships with armor,
    /// shields and scan state, enemy and player ship positions, asteroids and bullets in flight.
    /// UI_Combat.LoadedCombat is called only when at least one enemy with a savename and at least
    /// one player position were read; otherwise nothing is restored, asteroids included. Bullets
    /// are laid out after LoadedCombat and under the same condition.
    /// </summary>
    public static void LoadAndGenerateEnemyShips()
    {
        List<Ship> enemyShips = null;
        List<Vector2> enemyShipPositions = null;
        List<Vector2> playerShipPositions = new List<Vector2>();
        List<TactCollidable> asteroids = new List<TactCollidable>();


        XmlNodeList enemies = currentSelectedSaveFile().GetElementsByTagName("enemyShips");

        bool hostile = false;
        XmlNode bulletNode = null;
        foreach (XmlNode node in enemies)
        {

            foreach (XmlNode singleNode in node)
            {

                if (singleNode.Name == "hostile")
                {
                    if (singleNode.InnerText == "true")
                    {
                        hostile = true;
                    }
                }
                else if (singleNode.Name == "eship")
                {
                    string saveName = "";
                    float shield = 0;
                    float armor = 0;
                    float x = 0;
                    float y = 0;
                    bool scanned = false;


                    foreach (XmlNode shipNode in singleNode)
                    {
                        if (shipNode.Name == "savename")
                        {
                            saveName = shipNode.InnerText;
                        }
                        else if (shipNode.Name == "shield")
                        {
                            shield = float.Parse(shipNode.InnerText);
                        }
                        else if (shipNode.Name == "armor")
                        {
                            armor = float.Parse(shipNode.InnerText);
                        }
                        else if (shipNode.Name == "x")
                        {
                            x = float.Parse(shipNode.InnerText);
                        }
                        else if (shipNode.Name == "y")
                        {
                            y = float.Parse(shipNode.InnerText);
                        }
                        else if (shipNode.Name == "scanned")
                        {
                            if (shipNode.InnerText == "true")
                            {
                                scanned = true;
                            }
                        }


                    }

                    // An eship without savename is skipped along with its position, so the enemy
                    // list and the position list stay the same length and index-aligned.
                    if (saveName != "")
                    {
                        if (enemyShips == null)
                        {
                            enemyShips = new List<Ship>();
                            enemyShipPositions = new List<Vector2>();
                        }
                        List<string> temps = new List<string>();
                        temps.Add(saveName);
                        // Each enemy is generated alone through a one-entry list, index 0 is
                        // taken, and the stored armor, shields and scan state then overwrite the
                        // generated values.
                        Ship temp = ShipGenerator.generateEnemiesShipbyString(temps)[0];
                        temp.isScanned = scanned;
                        temp.armor = armor;
                        temp.shields = shield;

                        enemyShips.Add(temp);
                        enemyShipPositions.Add(new Vector2(x, y));
                    }
                }
                else if (singleNode.Name == "player")
                {
                    // Player positions are kept in pship order, which saveEncounter writes by ship
                    // index, so the list lines up with ShipManager's ships.
                    foreach (XmlNode playerNode in singleNode)
                    {
                        Vector2 tempV = Vector2.zero;
                        foreach (XmlNode shipNode in playerNode)
                        {
                            if (shipNode.Name == "x")
                            {
                                tempV.x = float.Parse(shipNode.InnerText);
                            }
                            else if (shipNode.Name == "y")
                            {
                                tempV.y = float.Parse(shipNode.InnerText);
                            }

                        }
                        playerShipPositions.Add(tempV);

                    }

                }

                else if (singleNode.Name == "asteroids")
                {
                    foreach (XmlNode ast in singleNode)
                    {
                        TactCollidable asteroid = null;
                        Vector2 tpos = Vector2.zero;
                        int sprI = 0;
                        foreach (XmlNode picInfo in ast)
                        {
                            if (picInfo.Name == "sprite")
                            {
                                // Only the last character of the sprite text is read as a digit,
                                // so a sprite string ending in 3 gives index 3 and one ending in
                                // 12 gives 2.
                                sprI = int.Parse(picInfo.InnerText[picInfo.InnerText.Length - 1] + "");
                            }
                            else if (picInfo.Name == "x")
                            {
                                tpos.x = float.Parse(picInfo.InnerText);
                            }
                            else if (picInfo.Name == "y")
                            {
                                tpos.y = float.Parse(picInfo.InnerText);
                            }

                        }
                        // Asteroids with a missing sprite element get index 0 and a missing
                        // position stays at the origin.
                        asteroid = new TactCollidable(sprI);
                        asteroid.SetPosition(tpos);
                        asteroids.Add(asteroid);
                    }
                }

                else if (singleNode.Name == "bullets")
                {
                    bulletNode = singleNode;
                }


            }
        }
        // hostile read above is passed on as is, so a non-hostile encounter is restored too,
        // though InCombat reports it as no combat.
        if (enemyShips != null && enemyShips.Count > 0 && playerShipPositions.Count > 0)
        {
            UI_Combat.LoadedCombat(enemyShips, hostile, enemyShipPositions, playerShipPositions, asteroids);
            if (bulletNode != null)
            {
                List<TactBullet> activeBullets = new List<TactBullet>();
                foreach (XmlNode singleNode in bulletNode)
                {
                    string gunString = "";
                    float bx = 0;
                    float by = 0;
                    float gx = 0;
                    float gy = 0;
                    float sx = 0;
                    float sy = 0;
                    int ind = 0;
                    bool hostile1 = false;

                    foreach (XmlNode bulletInfo in singleNode)
                    {
                        if (bulletInfo.Name == "hostile")
                        {
                            if (bulletInfo.InnerText == "true")
                            {
                                hostile1 = true;
                            }
                        }
                        else if (bulletInfo.Name == "index")
                        {
                            ind = int.Parse(bulletInfo.InnerText);
                        }
                        else if (bulletInfo.Name == "gun")
                        {
                            gunString = bulletInfo.InnerText;
                        }
                        else if (bulletInfo.Name == "x")
                        {
                            bx = float.Parse(bulletInfo.InnerText);
                        }
                        else if (bulletInfo.Name == "y")
                        {
                            by = float.Parse(bulletInfo.InnerText);
                        }
                        else if (bulletInfo.Name == "gx")
                        {
                            gx = float.Parse(bulletInfo.InnerText);
                        }
                        else if (bulletInfo.Name == "gy")
                        {
                            gy = float.Parse(bulletInfo.InnerText);
                        }
                        else if (bulletInfo.Name == "sx")
                        {
                            sx = float.Parse(bulletInfo.InnerText);
                        }
                        else if (bulletInfo.Name == "sy")
                        {
                            sy = float.Parse(bulletInfo.InnerText);
                        }

                    }


                    if (gunString != "")
                    {
                        // The stored gun string is turned into an inventory item and back into its
                        // item string before the ship gun is generated; a bullet without a gun
                        // element is skipped.
                        ShipGun gun = MasterItemGenerator.generateShipGunByString(MasterItemGenerator.GenerateInventoryItemByString(gunString).stringForItem());
                        // The bullet is rebuilt from its saved start and goal with its owner index
                        // and hostility, then moved to the saved position so it resumes
                        // mid-flight.
                        TactBullet tempBullet = gun.GenerateABullet(new Vector2(sx, sy), new Vector2(gx, gy), hostile1, ind);
                        tempBullet.x = bx;
                        tempBullet.y = by;
                        activeBullets.Add(tempBullet);
                    }


                }

                UI_Combat.LayoutBullets(activeBullets);
            }

        }
    }
    /// <summary>
    /// Writes the combat state into an enemyShips element. The hostile child is added first in
    /// every case. Only while EnemyShipManager is active and has no victory are player ship
    /// positions, enemy ships, asteroids and bullets written, with hostile true or false from
    /// EnemyShipManager.isHostile; otherwise hostile is false and nothing else is added, which
    /// InCombat and LoadAndGenerateEnemyShips read as no combat.
    /// </summary>
    public static void saveEncounter(XmlNode node, XmlDocument cm)
    {

        XmlNode enemyNode = cm.CreateElement("hostile");
        node.AppendChild(enemyNode);

        // Combat already won is saved as no combat at all.
        if (EnemyShipManager.active() && EnemyShipManager.HasVictory() == false)
        {
            //saving player ships
            XmlNode playerNode = cm.CreateElement("player");
            // Positions come from UI_Combat under the same index as ShipManager's ships, so both
            // have to hold the player ships in the same order.
            for (int i = 0; i < ShipManager.getAllShips().Count; i++)
            {
                Ship tShip = ShipManager.getShipByIndex(i);
                XmlNode playerShipNode = cm.CreateElement("pship");
                playerNode.AppendChild(playerShipNode);
                XmlNode px = cm.CreateElement("x");
                XmlNode py = cm.CreateElement("y");
                px.InnerText = UI_Combat.GetPlayerByIndex(i).x + "";
                py.InnerText = UI_Combat.GetPlayerByIndex(i).y + "";

                playerShipNode.AppendChild(px);
                playerShipNode.AppendChild(py);

            }
            node.AppendChild(playerNode);
            //saving enemy ship
            if (EnemyShipManager.isHostile)
            {
                enemyNode.InnerText = "true";
            }
            else
            {
                enemyNode.InnerText = "false";
            }
            // Enemy positions likewise come from UI_Combat by the EnemyShipManager index; each
            // eship is appended directly under enemyShips next to player and hostile.
            for (int i = 0; i < EnemyShipManager.getAllShips().Count; i++)
            {
                Ship eShip = EnemyShipManager.getEnemyByIndex(i);
                XmlNode shipNode = cm.CreateElement("eship");
                XmlNode sn = cm.CreateElement("savename");
                XmlNode ex = cm.CreateElement("x");
                XmlNode ey = cm.CreateElement("y");
                XmlNode es = cm.CreateElement("shield");
                XmlNode ea = cm.CreateElement("armor");
                XmlNode scan = cm.CreateElement("scanned");
                sn.InnerText = eShip.shipSaveName;
                ex.InnerText = UI_Combat.GetEnemyByIndex(i).x + "";
                ey.InnerText = UI_Combat.GetEnemyByIndex(i).y + "";
                es.InnerText = eShip.shields + "";
                ea.InnerText = eShip.armor + "";
                if (eShip.isScanned)
                {
                    scan.InnerText = "true";
                }
                else
                {
                    scan.InnerText = "false";
                }


                shipNode.AppendChild(sn);
                shipNode.AppendChild(ex);
                shipNode.AppendChild(ey);
                shipNode.AppendChild(es);
                shipNode.AppendChild(ea);
                shipNode.AppendChild(scan);
                node.AppendChild(shipNode);
            }

            //save asteroids
            XmlNode ast = cm.CreateElement("asteroids");
            node.AppendChild(ast);
            // Each asteroid stores its sprite string, from which the loader reads the last
            // character, and its position.
            foreach (CRobject asteroid in UI_Combat.GetAsteroids())
            {

                XmlNode astN = cm.CreateElement("asteroid");
                ast.AppendChild(astN);

                XmlNode sprite = cm.CreateElement("sprite");
                sprite.InnerText = asteroid.getSpriteString();

                XmlNode ax = cm.CreateElement("x");
                XmlNode ay = cm.CreateElement("y");
                ax.InnerText = asteroid.x + "";
                ay.InnerText = asteroid.y + "";

                astN.AppendChild(sprite);
                astN.AppendChild(ax);
                astN.AppendChild(ay);

            }


            //save bullets
            XmlNode bulletNode = cm.CreateElement("bullets");
            node.AppendChild(bulletNode);

            // Each bullet keeps its position as x and y, its goal as gx and gy, its start as sx
            // and sy, plus owner index, hostility and the gun's inventoryString, which is what
            // LoadAndGenerateEnemyShips needs to fire it again.
            foreach (TactBullet bullet in UI_Combat.GetActiveBullets())
            {

                XmlNode singleBullet = cm.CreateElement("bullet");
                bulletNode.AppendChild(singleBullet);
                XmlNode hostile = cm.CreateElement("hostile");
                if (bullet.hostile)
                {
                    hostile.InnerText = "true";
                }
                else
                {
                    hostile.InnerText = "false";
                }
                singleBullet.AppendChild(hostile);
                XmlNode index = cm.CreateElement("index");
                index.InnerText = bullet.shipIndex + "";

                XmlNode gun = cm.CreateElement("gun");
                gun.InnerText = bullet.gun.inventoryString;

                XmlNode gx = cm.CreateElement("x");
                XmlNode gy = cm.CreateElement("y");
                gx.InnerText = bullet.x.ToString();
                gy.InnerText = bullet.y.ToString();

                XmlNode gsx = cm.CreateElement("gx");
                XmlNode gsy = cm.CreateElement("gy");
                gsx.InnerText = bullet.goal.x.ToString();
                gsy.InnerText = bullet.goal.y.ToString();

                XmlNode ssx = cm.CreateElement("sx");
                XmlNode ssy = cm.CreateElement("sy");
                ssx.InnerText = bullet.start.x.ToString();
                ssy.InnerText = bullet.start.y.ToString();

                singleBullet.AppendChild(index);
                singleBullet.AppendChild(gun);
                singleBullet.AppendChild(gx);
                singleBullet.AppendChild(gy);
                singleBullet.AppendChild(gsx);
                singleBullet.AppendChild(gsy);
                singleBullet.AppendChild(ssx);
                singleBullet.AppendChild(ssy);
            }

        }
        else
        {
            enemyNode.InnerText = "false";
        }
    }    
    /// <summary>
    /// Writes one crewman element. Crewmen whose race is n/a are not saved. Child order matters to
    /// the reader: id and personality precede race, because reading race replaces the crewman
    /// object. After the fixed children come one trait element per trait and one upgrades element
    /// per upgrade, then skills, needs, gun, ammo, item and brain slug, then offship only for
    /// crewmen whose container is the planet map, and duty last.
    /// </summary>
    private static void SaveCrewmanData(Crewmen crewm, XmlNode node, XmlDocument cm)
    {
        // Returning before anything is appended leaves no trace of such a crewman in the save.
        if (crewm.race == "n/a")
        {
            return;
        }
        XmlNode crewmanNode = cm.CreateElement("crewman");
        XmlNode idNode = cm.CreateElement("id");
        XmlNode itemToUseNode = cm.CreateElement("itemToUse");
        XmlNode personalityNode = cm.CreateElement("personality");
        XmlNode raceNode = cm.CreateElement("race");
        XmlNode firstNameNode = cm.CreateElement("FirstName");
        XmlNode lastNameNode = cm.CreateElement("LastName");
        XmlNode skinNode = cm.CreateElement("skin");
        XmlNode genderNode = cm.CreateElement("gender");
        XmlNode sickNode = cm.CreateElement("sick");
        XmlNode healthNode = cm.CreateElement("health");
        XmlNode healthOriginalNode = cm.CreateElement("healthOG");
        XmlNode hairNode = cm.CreateElement("hair");
        XmlNode torsoNode = cm.CreateElement("torso");
        XmlNode torsoArmorNode = cm.CreateElement("torsoArmor");
        XmlNode pantsNode = cm.CreateElement("pants");
        XmlNode pantsArmorNode = cm.CreateElement("pantsArmor");
        XmlNode helmetNode = cm.CreateElement("helmet");
        XmlNode helmetArmorNode = cm.CreateElement("helmetArmor");
        XmlNode xNode = cm.CreateElement("x");
        XmlNode yNode = cm.CreateElement("y");
        XmlNode fleetIndexNode = cm.CreateElement("fleetIndex");
        XmlNode gunNode = cm.CreateElement("gun");
        XmlNode ammoNode = cm.CreateElement("ammo");
        XmlNode tacticalNode = cm.CreateElement("tactical");
        XmlNode scanningNode = cm.CreateElement("scanning");
        XmlNode engineeringNode = cm.CreateElement("engineering");
        XmlNode navigationNode = cm.CreateElement("navigation");
        XmlNode repairNode = cm.CreateElement("repair");
        XmlNode tacticalExpNode = cm.CreateElement("tacticalEXP");
        XmlNode scanningExpNode = cm.CreateElement("scanningEXP");
        XmlNode engineeringExpNode = cm.CreateElement("engineeringEXP");
        XmlNode navigationExpNode = cm.CreateElement("navigationEXP");
        XmlNode repairExpNode = cm.CreateElement("repairEXP");
        XmlNode boredNode = cm.CreateElement("bored");
        XmlNode hungryNode = cm.CreateElement("hungry");
        XmlNode sleepyNode = cm.CreateElement("sleepy");
        XmlNode itemNode = cm.CreateElement("item");
        XmlNode brainslugNode = cm.CreateElement("brainslug");
        node.AppendChild(crewmanNode);
        personalityNode.InnerText = crewm.personalityType.ToString();
        raceNode.InnerText = crewm.race;
        // A single-sprite crewman with an empty race stores its skin color as race, so the reader
        // rebuilds it as a race object.
        if (crewm.isSingleSprite && raceNode.InnerText == "")
        {
            raceNode.InnerText = crewm.skinColor;
        }
        firstNameNode.InnerText = crewm.firstName;
        lastNameNode.InnerText = crewm.lastName;
        skinNode.InnerText = crewm.skinColor;
        hairNode.InnerText = crewm.hairColor;
        idNode.InnerText = crewm.id;
        itemToUseNode.InnerText = crewm.itemToUse;
        xNode.InnerText = crewm.x.ToString();
        yNode.InnerText = crewm.y.ToString();
        // gender stays empty when neither flag is set, and female is written if both are.
        if (crewm.isMale)
        {
            genderNode.InnerText = "male";
        }
        if (crewm.isFemale)
        {
            genderNode.InnerText = "female";
        }
        healthNode.InnerText = crewm.getHealth().ToString();
        // The stored original health excludes GetExtraHP, so 40 original with 10 extra stores 30;
        // a non-positive original is written as 30.
        if (crewm.GetHpOriginal() > 0)
        {
            healthOriginalNode.InnerText = (crewm.GetHpOriginal() - crewm.GetExtraHP()).ToString();
        }
        else
        {
            healthOriginalNode.InnerText = "30";
        }
        sickNode.InnerText = crewm.sickCounter.ToString();
        // Helmet and leggings store their current armorValue next to the name; with no piece or
        // the matching has flag false the name is empty, and the reader then equips nothing.
        if (crewm.headpeice != null && crewm.hasheadpeice)
        {
            helmetNode.InnerText = crewm.headpeice.getArmorName();
            helmetArmorNode.InnerText = crewm.headpeice.armorValue.ToString();
        }
        else
        {
            helmetNode.InnerText = "";
        }
        if (crewm.chestpeice != null && crewm.hasChestpeice)
        {
            torsoNode.InnerText = crewm.chestpeice.getArmorName();
        }
        else
        {
            torsoNode.InnerText = "";
        }
        if (crewm.leggings != null && crewm.hasLeggings)
        {
            pantsNode.InnerText = crewm.leggings.getArmorName();
            pantsArmorNode.InnerText = crewm.leggings.armorValue.ToString();
        }
        else
        {
            pantsNode.InnerText = "";
        }
        fleetIndexNode.InnerText = crewm.getCurrentShipIndex().ToString();
        engineeringNode.InnerText = crewm.getEngineeringLevel().ToString();
        engineeringExpNode.InnerText = crewm.engEXP.ToString();
        tacticalNode.InnerText = crewm.getTacticalLevel().ToString();
        tacticalExpNode.InnerText = crewm.tactEXP.ToString();
        scanningNode.InnerText = crewm.getScannerLevel().ToString();
        scanningExpNode.InnerText = crewm.scanEXP.ToString();
        navigationNode.InnerText = crewm.getNavigationLevel().ToString();
        navigationExpNode.InnerText = crewm.navEXP.ToString();
        repairNode.InnerText = crewm.getRepairLevel().ToString();
        repairExpNode.InnerText = crewm.repEXP.ToString();
        hungryNode.InnerText = crewm.GetCurrentHungerLevel().ToString();
        sleepyNode.InnerText = crewm.GetCurrentSleepLevel().ToString();
        boredNode.InnerText = crewm.GetCurrentBoredLevel().ToString();
        // The gun is stored by its saveString; with no gun, gun and ammo stay empty and the reader
        // leaves the crewman unarmed.
        if (crewm.getGun() != null)
        {
            gunNode.InnerText = crewm.getGun().saveString;
            //ammo is only kept while on a planet
            if (CrewmenManager.onPlanet && crewm.getGun().currentAmmo != crewm.getGun().maxAmmo)
            {
                // A full gun leaves ammo empty, which the reader treats as not stored and leaves
                // the generated ammo alone.
                ammoNode.InnerText = crewm.getGun().currentAmmo.ToString();
            }
        }
        itemNode.InnerText = "";
        if (crewm.items.Count > 0)
        {
            // Only the first carried item is stored, as saveName,count, matching what the reader
            // splits on the comma.
            itemNode.InnerText = crewm.items[0].saveName + "," + crewm.items[0].numberInStack;
        }
        crewmanNode.AppendChild(idNode);
        crewmanNode.AppendChild(personalityNode);
        crewmanNode.AppendChild(raceNode);
        crewmanNode.AppendChild(itemToUseNode);
        crewmanNode.AppendChild(firstNameNode);
        crewmanNode.AppendChild(lastNameNode);
        crewmanNode.AppendChild(skinNode);
        crewmanNode.AppendChild(genderNode);
        crewmanNode.AppendChild(hairNode);
        crewmanNode.AppendChild(sickNode);
        crewmanNode.AppendChild(healthNode);
        crewmanNode.AppendChild(healthOriginalNode);
        crewmanNode.AppendChild(torsoNode);
        crewmanNode.AppendChild(torsoArmorNode);
        crewmanNode.AppendChild(pantsNode);
        crewmanNode.AppendChild(pantsArmorNode);
        crewmanNode.AppendChild(helmetNode);
        crewmanNode.AppendChild(helmetArmorNode);
        crewmanNode.AppendChild(xNode);
        crewmanNode.AppendChild(yNode);
        crewmanNode.AppendChild(fleetIndexNode);
        // Traits and upgrades are written between the fixed equipment children and the skills, one
        // element each, and the reader adds them as met.
        if (crewm.getAllTraits().Count > 0)
        {
            for (int i = 0; i < crewm.getAllTraits().Count; i++)
            {
                XmlNode traitNode = cm.CreateElement("trait");
                traitNode.InnerText = crewm.getAllTraits()[i].saveString;
                crewmanNode.AppendChild(traitNode);
            }
        }
        if (crewm.GetAllUpgrades().Count > 0)
        {
            for (int i = 0; i < crewm.GetAllUpgrades().Count; i++)
            {
                XmlNode upgradeNode = cm.CreateElement("upgrades");
                upgradeNode.InnerText = crewm.GetAllUpgrades()[i].saveString;
                crewmanNode.AppendChild(upgradeNode);
            }
        }
        if (crewm.brainSlug != null)
        {
            brainslugNode.InnerText = "true";
        }
        else
        {
            // Without a brain slug a single space is written; the reader reacts only to the exact
            // text true.
            brainslugNode.InnerText = " ";
        }
        crewmanNode.AppendChild(engineeringNode);
        crewmanNode.AppendChild(engineeringExpNode);
        crewmanNode.AppendChild(tacticalNode);
        crewmanNode.AppendChild(tacticalExpNode);
        crewmanNode.AppendChild(scanningNode);
        crewmanNode.AppendChild(scanningExpNode);
        crewmanNode.AppendChild(navigationNode);
        crewmanNode.AppendChild(navigationExpNode);
        crewmanNode.AppendChild(repairNode);
        crewmanNode.AppendChild(repairExpNode);
        crewmanNode.AppendChild(hungryNode);
        crewmanNode.AppendChild(sleepyNode);
        crewmanNode.AppendChild(boredNode);
        crewmanNode.AppendChild(gunNode);
        crewmanNode.AppendChild(ammoNode);
        crewmanNode.AppendChild(itemNode);
        crewmanNode.AppendChild(brainslugNode);
        // ReferenceEquals tests that the crewman's container is the very map object of the current
        // planet level.
        if (CrewmenManager.onPlanet && object.ReferenceEquals(PlanetManager.getLevel().area.map, crewm.container))
        {
            XmlNode offShipNode = cm.CreateElement("offship");
            offShipNode.InnerText = "true";
            crewmanNode.AppendChild(offShipNode);
        }
        // duty is written last and read back as the crewman's autoStation.
        XmlNode dutyNode = cm.CreateElement("duty");
        dutyNode.InnerText = crewm.autoStation.ToString();
        crewmanNode.AppendChild(dutyNode);
    }
    /// <summary>
    /// Fills a ship element with type, name, id, shields, armor and the four energy values, then
    /// one station element per station and the fires and leaks blocks. shipType comes first because
    /// getSavedShips builds the ship from it before applying the rest.
    /// </summary>
    private static void saveShipData(XmlNode node, XmlDocument og, Ship ship, List<Stations> stations)
    {
        // A ship with id nosave gets nothing written here, although its callers have already
        // appended the ship element and still add its currentGuns.
        if (ship.id == "nosave")
        {
            return;
        }
        XmlNode typeNode = og.CreateElement("shipType");
        typeNode.InnerText = ship.shipSaveName;
        XmlNode nameNode = og.CreateElement("name");
        nameNode.InnerText = ship.shipName;
        XmlNode idNode = og.CreateElement("id");
        idNode.InnerText = ship.id;
        XmlNode shieldsNode = og.CreateElement("shields");
        shieldsNode.InnerText = ship.shields.ToString();
        XmlNode armorNode = og.CreateElement("armor");
        armorNode.InnerText = ship.armor.ToString();
        XmlNode systemEnergyNode = og.CreateElement("sysEN");
        XmlNode engineEnergyNode = og.CreateElement("engEN");
        XmlNode weaponEnergyNode = og.CreateElement("eqEN");
        XmlNode usedEnergyNode = og.CreateElement("usedEN");
        usedEnergyNode.InnerText = ship.currentEnergy.ToString();
        engineEnergyNode.InnerText = ship.engineEnergy.ToString();
        weaponEnergyNode.InnerText = ship.weaponEnergy.ToString();
        systemEnergyNode.InnerText = ship.systemEnergy.ToString();
        node.AppendChild(typeNode);
        node.AppendChild(nameNode);
        node.AppendChild(idNode);
        node.AppendChild(shieldsNode);
        node.AppendChild(armorNode);
        node.AppendChild(usedEnergyNode);
        node.AppendChild(engineEnergyNode);
        node.AppendChild(weaponEnergyNode);
        node.AppendChild(systemEnergyNode);
        // Stations follow the ship's own values, so getSavedShips meets them only after the ship
        // exists.
        foreach (Stations station in stations)
        {
            SaveStationData(station, node, og);
        }
        appendNodeWithFires(ship.getFires(), node, og);
        appendNodeWithLeaks(ship.getLeaks(), node, og);
    }
    /// <summary>
    /// Writes id first, then savenamestring, damaged, power and position; the readers build the
    /// station from savenamestring before applying damaged, power and position. damaged and power
    /// are each written as true or false.
    /// </summary>
    private static void SaveStationData(Stations station, XmlNode node, XmlDocument cm)
    {
        XmlNode stationNode = cm.CreateElement("station");
        XmlNode idNode = cm.CreateElement("id");
        XmlNode saveNameNode = cm.CreateElement("savenamestring");
        XmlNode damagedNode = cm.CreateElement("damaged");
        XmlNode powerNode = cm.CreateElement("power");
        XmlNode xNode = cm.CreateElement("x");
        XmlNode yNode = cm.CreateElement("y");
        node.AppendChild(stationNode);
        saveNameNode.InnerText = station.saveString;
        if (station.isDamaged())
        {
            damagedNode.InnerText = "true";
        }
        if (!station.isDamaged())
        {
            damagedNode.InnerText = "false";
        }
        if (station.isPowered())
        {
            powerNode.InnerText = "true";
        }
        if (!station.isPowered())
        {
            powerNode.InnerText = "false";
        }
        idNode.InnerText = station.id;
        xNode.InnerText = station.x.ToString();
        yNode.InnerText = station.y.ToString();
        stationNode.AppendChild(idNode);
        stationNode.AppendChild(saveNameNode);
        stationNode.AppendChild(damagedNode);
        stationNode.AppendChild(powerNode);
        stationNode.AppendChild(xNode);
        stationNode.AppendChild(yNode);
    }
    /// <summary>
    /// Writes the selected slot's in-memory document to disk as it stands, which is how edits from
    /// the append and change methods reach the file; user preferences are saved first. Slot 4 and
    /// any other number write nothing.
    /// </summary>
    public static void saveGameAsIs()
    {
        SettingsManager.saveUserPrefs();
        if (currentFileNo == 1)
        {
            saveFile1.Save("Assets/Resources/SaveData/save1.xml");
        }
        if (currentFileNo == 2)
        {
            saveFile2.Save("Assets/Resources/SaveData/save2.xml");
        }
        if (currentFileNo == 3)
        {
            saveFile3.Save("Assets/Resources/SaveData/save3.xml");
        }
    }
    /// <summary>
    /// Returns the last maplevel value of the selected save, 0 if none; non-integer text makes
    /// int.Parse throw.
    /// </summary>
    public static int getMapLevel()
    {
        XmlNodeList levelNodes = currentSelectedSaveFile().GetElementsByTagName("maplevel");
        int level = 0;
        foreach (XmlNode node in levelNodes)
        {
            level = int.Parse(node.InnerText);
        }
        return level;
    }
    /// <summary>
    /// Reads starmapX and starmapY from direct children of starmap elements of the selected save; a
    /// missing value stays 0.
    /// </summary>
    public static Vector2 getCurrentShipStarmapPosition()
    {
        Vector2 position = new Vector2(0, 0);
        foreach (XmlNode starmapNode in currentSelectedSaveFile().GetElementsByTagName("starmap"))
        {
            foreach (XmlNode childNode in starmapNode.ChildNodes)
            {
                if (childNode.Name == "starmapX")
                {
                    position.x = float.Parse(childNode.InnerText);
                }
                if (childNode.Name == "starmapY")
                {
                    position.y = float.Parse(childNode.InnerText);
                }
            }
        }
        return position;
    }
    /// <summary>
    /// Passes the restock timestamp and items of the given star system to it. Within one restocks
    /// element matching starts at an id child equal to system.sid and stays on for all later
    /// children of that element, so the id has to come first: children id 7, timestamp T, item A
    /// give a system with sid 7 both T and A, while children before the id are ignored. Each
    /// restocks element starts unmatched again.
    /// </summary>
    public static void checkIfPlanetNeedsRestockData(CRStarSystem system)
    {
        foreach (XmlNode restockNode in currentSelectedSaveFile().GetElementsByTagName("restocks"))
        {
            bool isThisSystem = false;
            foreach (XmlNode childNode in restockNode)
            {
                // Every id child is parsed as an integer, so non-numeric id text throws even for
                // restocks of other systems.
                if (childNode.Name == "id" && int.Parse(childNode.InnerText) == system.sid)
                {
                    isThisSystem = true;
                }
                if (isThisSystem)
                {
                    if (childNode.Name == "timestamp")
                    {
                        system.setRestockTimeStamp(childNode.InnerText);
                    }
                    if (childNode.Name == "item")
                    {
                        system.addItemToRestock(childNode.InnerText);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Writes the completed events from StatsAndModiferManager into every events element of the
    /// selected save in memory; the returned string is the empty local, never assigned.
    /// </summary>
    public static string AppendEventsComplete()
    {
        string events = "";
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("events"))
        {
            if (node.Name == "events")
            {
                node.InnerText = StatsAndModiferManager.getEventsCompleted();
            }
        }
        return events;
    }
    /// <summary>
    /// Returns the last events text of the selected save, or empty when none exists.
    /// </summary>
    public static string getEventsComplete()
    {
        string events = "";
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("events"))
        {
            if (node.Name == "events")
            {
                events = node.InnerText;
            }
        }
        return events;
    }
    /// <summary>
    /// Returns the first uniqueIDSused text of the selected save, or empty.
    /// </summary>
    public static string getAllUniqueIDs()
    {
        string ids = "";
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("uniqueIDSused"))
        {
            if (node.Name == "uniqueIDSused")
            {
                return node.InnerText;
            }
        }
        return ids;
    }
    /// <summary>
    /// Returns the first keyring text of the selected save, or empty.
    /// </summary>
    public static string getAllKeyring()
    {
        string keyring = "";
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("keyring"))
        {
            if (node.Name == "keyring")
            {
                return node.InnerText;
            }
        }
        return keyring;
    }
    /// <summary>
    /// Returns the first planetZones text of the selected save, or empty.
    /// </summary>
    public static string getPlanetZones()
    {
        string zones = "";
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("planetZones"))
        {
            if (node.Name == "planetZones")
            {
                return node.InnerText;
            }
        }
        return zones;
    }
    /// <summary>
    /// Reads planetsComplete only from direct children of starmap elements; with several the last
    /// wins, and none gives empty.
    /// </summary>
    public static string getPlanetsComplete()
    {
        string planets = "";
        foreach (XmlNode starmapNode in currentSelectedSaveFile().GetElementsByTagName("starmap"))
        {
            foreach (XmlNode childNode in starmapNode.ChildNodes)
            {
                if (childNode.Name == "planetsComplete")
                {
                    planets = childNode.InnerText;
                }
            }
        }
        return planets;
    }
    /// <summary>
    /// Sets every maplevel element of the selected save to the given level in memory; saveGameAsIs
    /// writes it.
    /// </summary>
    public static void changeMapLevel(int level)
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("maplevel"))
        {
            node.InnerText = level.ToString();
        }
    }
    /// <summary>
    /// Returns the stamp texts of every pusedr element in document order, the shape
    /// appendNodeWithResourcesUsed writes.
    /// </summary>
    public static List<string> getResourcesUsed()
    {
        List<string> stamps = new List<string>();
        foreach (XmlNode usedNode in currentSelectedSaveFile().GetElementsByTagName("pusedr"))
        {
            foreach (XmlNode childNode in usedNode.ChildNodes)
            {
                if (childNode.Name == "stamp")
                {
                    stamps.Add(childNode.InnerText);
                }
            }
        }
        return stamps;
    }
    /// <summary>
    /// Replaces the whole uniqueIDSused text of the selected save in memory; appendKeyring and
    /// appendPlanetZones do the same for their elements, and saveGameAsIs writes the change.
    /// </summary>
    public static void appendUniqueIds(string str)
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("uniqueIDSused"))
        {
            if (node.Name == "uniqueIDSused")
            {
                node.InnerText = str;
            }
        }
    }
    /// <summary>
    /// Replaces every keyring text of the selected save in memory with str.
    /// </summary>
    public static void appendKeyring(string str)
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("keyring"))
        {
            if (node.Name == "keyring")
            {
                node.InnerText = str;
            }
        }
    }
    /// <summary>
    /// Copies the manager's current map level into every maplevel element of the selected save in
    /// memory.
    /// </summary>
    public static void appendMapLevel()
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("maplevel"))
        {
            if (node.Name == "maplevel")
            {
                node.InnerText = StatsAndModiferManager.getMapLevel().ToString();
            }
        }
    }
    /// <summary>
    /// Replaces every planetZones text of the selected save in memory with str.
    /// </summary>
    public static void appendPlanetZones(string str)
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("planetZones"))
        {
            if (node.Name == "planetZones")
            {
                node.InnerText = str;
            }
        }
    }
    /// <summary>
    /// Appends str after a space to the existing planetsComplete text, in memory: a b plus c
    /// becomes a b c, and an empty text becomes a space followed by c.
    /// </summary>
    public static void appendPlanetsComplete(string str)
    {
        foreach (XmlNode starmapNode in currentSelectedSaveFile().GetElementsByTagName("starmap"))
        {
            foreach (XmlNode childNode in starmapNode.ChildNodes)
            {
                if (childNode.Name == "planetsComplete")
                {
                    string planets = childNode.InnerText;
                    planets = planets + " " + str;
                    childNode.InnerText = planets;
                    UnityEngine.Debug.Log("node: " + childNode.InnerText);
                }
            }
        }
    }
    public void appendCrewmenWithNewCrewman()
    {
    }
    /// <summary>
    /// Money of the selected save, the same reading as getASaveFilesCurrentDy applied to
    /// currentSelectedSaveFile.
    /// </summary>
    public static int getCurrentDy()
    {
        int dy = 0;
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("money"))
        {
            if (node.Name == "money")
            {
                dy = int.Parse(node.InnerText);
            }
        }
        return dy;
    }
    /// <summary>
    /// Returns a slot's gametime text, or 0-0-0-0 when the slot number is above 4, the element is
    /// missing, or its text is shorter than seven characters. 3-12-45-0 comes back as is, while
    /// 1-2-3 falls back to the default; numbers below 1 read an empty document and get the default
    /// too.
    /// </summary>
    public static string GetSavedGameTime(int fileno)
    {
        string gameTime = "0-0-0-0";
        // The early return covers 9999 and any other large number; 0 and negatives still reach
        // getSaveFileByNumber, which returns an empty document.
        if (fileno > 4)
        {
            return gameTime;
        }
        foreach (XmlNode node in getSaveFileByNumber(fileno).GetElementsByTagName("gametime"))
        {
            if (node.Name == "gametime" && node.InnerText != null && node.InnerText != "" && node.InnerText.Length >= 7)
            {
                return node.InnerText;
            }
        }
        return gameTime;
    }
    /// <summary>
    /// Parses the first datetime element of a slot with DateTime.Parse; the save routines wrote it
    /// with DateTime.Now.ToString, and both use the current culture. With no element
    /// default(DateTime) comes back, which getSaveFileInformationStrings blanks.
    /// </summary>
    public static DateTime GetSavedTime(int fileno)
    {
        foreach (XmlNode node in getSaveFileByNumber(fileno).GetElementsByTagName("datetime"))
        {
            if (node.Name == "datetime")
            {
                return DateTime.Parse(node.InnerText);
            }
        }
        return default(DateTime);
    }
    /// <summary>
    /// Returns the first non-empty tutorialLevel of the selected save, or 999 when none exists;
    /// loadandGenerateCrewmenData compares the result with 8.
    /// </summary>
    public static int GetTutorialLevel()
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("tutorialLevel"))
        {
            if (node.InnerText != "")
            {
                return int.Parse(node.InnerText);
            }
        }
        return 999;
    }
    /// <summary>
    /// True only for the exact text true in a tutorialComplete element of the selected save.
    /// </summary>
    public static bool getFinishedTutorial()
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("tutorialComplete"))
        {
            if (node.InnerText == "true")
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first non-empty sfid of a slot, else the current StatsAndModiferManager.id, so
    /// an empty or unknown slot reports the running game's id; HandleOldGameIDS and
    /// CheckAndDeleteOldPlanetSaves match planet file names against this value.
    /// </summary>
    public static string GetGameId(int saveFile)
    {
        foreach (XmlNode node in getSaveFileByNumber(saveFile).GetElementsByTagName("sfid"))
        {
            if (node.InnerText != "")
            {
                return node.InnerText;
            }
        }
        return StatsAndModiferManager.id;
    }
    /// <summary>
    /// True when an atPlanet element reads true, which the save routines write whenever
    /// StarmapManager had a current star system.
    /// </summary>
    public static bool getAtPlanet()
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("atPlanet"))
        {
            if (node.Name == "atPlanet" && node.InnerText == "true")
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Writes dy into the first money element of the selected save in memory and stops there.
    /// </summary>
    public static void appendDY(int dy)
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("money"))
        {
            if (node.Name == "money")
            {
                node.InnerText = dy.ToString();
                return;
            }
        }
    }
    /// <summary>
    /// Sets the first tutorialComplete element of the selected save to true or false in memory and
    /// stops there.
    /// </summary>
    public static void AppendTutorialComplete(bool complete)
    {
        foreach (XmlNode node in currentSelectedSaveFile().GetElementsByTagName("tutorialComplete"))
        {
            if (node.Name == "tutorialComplete")
            {
                if (complete)
                {
                    node.InnerText = "true";
                    return;
                }
                node.InnerText = "false";
                return;
            }
        }
    }
    /// <summary>
    /// Adds a pusedr element holding one stamp element per entry, the shape getResourcesUsed reads
    /// back.
    /// </summary>
    private static void appendNodeWithResourcesUsed(List<string> stamps, XmlNode node, XmlDocument og)
    {
        XmlNode usedNode = og.CreateElement("pusedr");
        node.AppendChild(usedNode);
        foreach (string stamp in stamps)
        {
            XmlNode stampNode = og.CreateElement("stamp");
            stampNode.InnerText = stamp;
            usedNode.AppendChild(stampNode);
        }
    }
    /// <summary>
    /// Snapshots the current planet into a planetdata document kept in savedPlanets under the path
    /// Assets/Resources/SaveData/ plus the game id, an underscore, the level and .xml; saveGameData
    /// or saveGameDataToNewFile writes the file later. A null or empty level does nothing.
    /// </summary>
    public static void SavePlanetDataToFile(string planetLevel)
    {
        if (planetLevel != null && planetLevel != "")
        {
            XmlDocument newDoc = new XmlDocument();
            XmlNode planetNode = newDoc.CreateElement("planetdata");
            newDoc.AppendChild(planetNode);
            XmlNode nameNode = newDoc.CreateElement("name");
            nameNode.InnerText = planetLevel;
            planetNode.AppendChild(nameNode);
            XmlNode cooldownNode = newDoc.CreateElement("cooldown");
            // The cooldown is the game time at snapshot, which AttemptToLoadPlanetData and
            // CheckAndDeleteOldPlanetSaves later measure against.
            cooldownNode.InnerText = StatsAndModiferManager.GetTimeString();
            planetNode.AppendChild(cooldownNode);
            XmlNode mapNode = newDoc.CreateElement("map");
            mapNode.InnerText = PlanetManager.getLevel().area.mapToGenerate;
            planetNode.AppendChild(mapNode);
            appendNodeWithPlanetObjects(planetNode, newDoc);

            string fileEnding = "_" + planetLevel + ".xml";
            if (savedPlanets == null)
            {
                savedPlanets = new List<PlanetSaveData>();
            }
            // Every earlier snapshot with the same path is removed before adding, with the scan
            // restarting after each removal, so exactly one entry per path remains.
            bool removedOne = true;
            while (removedOne)
            {
                removedOne = false;
                for (int i = 0; i < savedPlanets.Count; i++)
                {
                    if (savedPlanets[i].filepath == "Assets/Resources/SaveData/" + StatsAndModiferManager.id + fileEnding)
                    {
                        savedPlanets.RemoveAt(i);
                        removedOne = true;
                        break;
                    }
                }
            }
            // The entry is tagged with the current game id, which decides whether a later full
            // save writes it and whether GetSavedPlanets returns it.
            PlanetSaveData data = new PlanetSaveData();
            data.gameID = StatsAndModiferManager.id;
            data.filepath = "Assets/Resources/SaveData/" + StatsAndModiferManager.id + fileEnding;
            data.document = newDoc;
            savedPlanets.Add(data);
        }
    }
    /// <summary>
    /// Fills an onplanet element with level name, map position, ship position and the planet
    /// objects and fog; LoadPlanetPhase reads the same element names. An empty level leaves the
    /// element empty, and LoadPlanetPhase then returns false.
    /// </summary>
    private static void appendNodeWithPlanetData(string planetLevel, Vector2 shipPos, XmlNode node, XmlDocument og)
    {
        if (planetLevel != null && planetLevel != "")
        {
            XmlNode nameNode = og.CreateElement("name");
            XmlNode mapXNode = og.CreateElement("mapx");
            XmlNode mapYNode = og.CreateElement("mapy");
            XmlNode shipXNode = og.CreateElement("shipx");
            XmlNode shipYNode = og.CreateElement("shipy");
            nameNode.InnerText = planetLevel;
            shipXNode.InnerText = shipPos.x.ToString();
            shipYNode.InnerText = shipPos.y.ToString();
            // mapx and mapy are taken from the map's GetLocalMousePosition and end up as
            // PlanetManager's mapStart when loaded.
            mapXNode.InnerText = PlanetManager.getLevel().area.map.GetLocalMousePosition().x.ToString();
            mapYNode.InnerText = PlanetManager.getLevel().area.map.GetLocalMousePosition().y.ToString();
            node.AppendChild(nameNode);
            node.AppendChild(mapXNode);
            node.AppendChild(mapYNode);
            node.AppendChild(shipXNode);
            node.AppendChild(shipYNode);
            appendNodeWithPlanetObjects(node, og);
        }
    }
    //saves the objects of the current planet and its fog of war
    private static void appendNodeWithPlanetObjects(XmlNode node, XmlDocument og)
    {
        // Enemies, doors, resources, NPCs, special tiles, dropped items and coins are each saved
        // from their TMXobject with the live x and y, so an object that moved is stored where it
        // now stands.
        XmlNode objectsNode = og.CreateElement("objects");
        foreach (Enemy enemy in PlanetEnemyManager.GetAllEnemies())
        {
            if (enemy.tmxobject != null)
            {
                string property2 = enemy.tmxobject.property2;
                // A damaged enemy carries its health appended to property2: property2 guard with
                // health 12 below its original becomes guard*hp=12.
                if (enemy.getHealth() != enemy.GetHpOriginal())
                {
                    property2 = property2 + "*hp=" + enemy.getHealth();
                }
                appendObjectNode(objectsNode, og, enemy.tmxobject.type, enemy.tmxobject.name, enemy.tmxobject.property1, property2, enemy.x, enemy.y);
            }
        }
        foreach (ShipDoor door in PlanetManager.getLevel().area.doors)
        {
            // Doors without a lock are always saved and lockable ones only while locked, so an
            // opened lockable door is left out.
            if (!door.locks || door.locked)
            {
                appendObjectNode(objectsNode, og, door.tmxobject.type, door.tmxobject.name, door.tmxobject.property1, door.tmxobject.property2, door.x, door.y);
            }
        }
        foreach (ResourceNode resource in PlanetManager.getLevel().getAllResources())
        {
            if (resource.tmxobject != null)
            {
                appendObjectNode(objectsNode, og, resource.tmxobject.type, resource.tmxobject.name, resource.tmxobject.property1, resource.tmxobject.property2, resource.x, resource.y);
            }
        }
        foreach (NPC npc in PlanetManager.getLevel().area.npcs)
        {
            if (npc.tmxobject != null)
            {
                appendObjectNode(objectsNode, og, npc.tmxobject.type, npc.tmxobject.name, npc.tmxobject.property1, npc.tmxobject.property2, npc.x, npc.y);
            }
        }
        foreach (specialTile tile in PlanetManager.getLevel().area.getSpecialTiles())
        {
            if (tile.tmxobject != null)
            {
                // Special tiles also get width and height, which loadObjectsFromNode copies back
                // only when both are non-zero.
                XmlNode tileNode = appendObjectNode(objectsNode, og, tile.tmxobject.type, tile.tmxobject.name, tile.tmxobject.property1, tile.tmxobject.property2, tile.x, tile.y);
                XmlNode widthNode = og.CreateElement("width");
                XmlNode heightNode = og.CreateElement("height");
                widthNode.InnerText = tile.width.ToString();
                heightNode.InnerText = tile.height.ToString();
                tileNode.AppendChild(widthNode);
                tileNode.AppendChild(heightNode);
            }
        }
        foreach (DroppableItem drop in PlanetManager.getLevel().area.dropItems)
        {
            if (drop.tmxobject != null)
            {
                appendObjectNode(objectsNode, og, drop.tmxobject.type, drop.tmxobject.name, drop.tmxobject.property1, drop.tmxobject.property2, drop.x, drop.y);
            }
        }
        foreach (Coin coin in PlanetManager.getLevel().area.coins)
        {
            if (coin.tmxobject != null)
            {
                appendObjectNode(objectsNode, og, coin.tmxobject.type, coin.tmxobject.name, coin.tmxobject.property1, coin.tmxobject.property2, coin.x, coin.y);
            }
        }
        node.AppendChild(objectsNode);
        // Fog is written only for areas that use it, so an absent fow element leaves clearFog
        // unchanged when loading.
        if (PlanetManager.getLevel().area.usesFoW)
        {
            XmlNode fogNode = og.CreateElement("fow");
            string fog = "";
            for (int x = 0; x < PlanetManager.getLevel().area.fogOfWar.GetLength(0); x++)
            {
                // One character per cell, 1 for a non-null cell and 0 for null, column by column
                // with y counting down: a 2 by 3 grid is written as (0,2), (0,1), (0,0), (1,2),
                // (1,1), (1,0).
                for (int y = PlanetManager.getLevel().area.fogOfWar.GetLength(1) - 1; y >= 0; y--)
                {
                    if (PlanetManager.getLevel().area.fogOfWar[x, y] != null)
                    {
                        fog += "1";
                    }
                    else
                    {
                        fog += "0";
                    }
                }
            }
            fogNode.InnerText = fog;
            node.AppendChild(fogNode);
        }
    }
    /// <summary>
    /// Adds an object element with type, name, p1, p2, x and y and returns it so the caller can
    /// attach more children, as the special tiles do with width and height.
    /// </summary>
    private static XmlNode appendObjectNode(XmlNode objectsNode, XmlDocument og, string type, string name, string property1, string property2, float x, float y)
    {
        XmlNode objectNode = og.CreateElement("object");
        objectsNode.AppendChild(objectNode);
        XmlNode typeNode = og.CreateElement("type");
        XmlNode nameNode = og.CreateElement("name");
        XmlNode p1Node = og.CreateElement("p1");
        XmlNode p2Node = og.CreateElement("p2");
        XmlNode xNode = og.CreateElement("x");
        XmlNode yNode = og.CreateElement("y");
        typeNode.InnerText = type;
        nameNode.InnerText = name;
        p1Node.InnerText = property1;
        p2Node.InnerText = property2;
        xNode.InnerText = x.ToString();
        yNode.InnerText = y.ToString();
        objectNode.AppendChild(typeNode);
        objectNode.AppendChild(nameNode);
        objectNode.AppendChild(p1Node);
        objectNode.AppendChild(p2Node);
        objectNode.AppendChild(xNode);
        objectNode.AppendChild(yNode);
        return objectNode;
    }
    /// <summary>
    /// A fires element is added even with no fires, and a null list leaves it empty; each fire
    /// stores x and y, the only fields getSavedShips reads back.
    /// </summary>
    private static void appendNodeWithFires(List<ShipFire> fires, XmlNode node, XmlDocument og)
    {
        XmlNode firesNode = og.CreateElement("fires");
        node.AppendChild(firesNode);
        if (fires != null)
        {
            foreach (ShipFire fire in fires)
            {
                XmlNode fireNode = og.CreateElement("fire");
                firesNode.AppendChild(fireNode);
                XmlNode xNode = og.CreateElement("x");
                xNode.InnerText = fire.x.ToString();
                fireNode.AppendChild(xNode);
                XmlNode yNode = og.CreateElement("y");
                yNode.InnerText = fire.y.ToString();
                fireNode.AppendChild(yNode);
            }
        }
    }
    /// <summary>
    /// Writes the seven faction values under the names loadRep looks for; loadRep parses them as
    /// integers.
    /// </summary>
    private static void saveReputationsToNode(XmlNode node, XmlDocument og)
    {
        XmlNode humanNode = og.CreateElement("human");
        XmlNode kurshaNode = og.CreateElement("kursha");
        XmlNode kaidunNode = og.CreateElement("kaidun");
        XmlNode anoaNode = og.CreateElement("anoa");
        XmlNode pirateNode = og.CreateElement("pirate");
        XmlNode bashienNode = og.CreateElement("bashien");
        XmlNode sunaNode = og.CreateElement("suna");
        humanNode.InnerText = StatsAndModiferManager.getHumanRep().ToString();
        kurshaNode.InnerText = StatsAndModiferManager.getKurshaRep().ToString();
        kaidunNode.InnerText = StatsAndModiferManager.getKaidunRep().ToString();
        anoaNode.InnerText = StatsAndModiferManager.getAnoaRep().ToString();
        pirateNode.InnerText = StatsAndModiferManager.getPirateRep().ToString();
        bashienNode.InnerText = StatsAndModiferManager.getBashienRep().ToString();
        sunaNode.InnerText = StatsAndModiferManager.getSunaRep().ToString();
        node.AppendChild(humanNode);
        node.AppendChild(kurshaNode);
        node.AppendChild(kaidunNode);
        node.AppendChild(anoaNode);
        node.AppendChild(pirateNode);
        node.AppendChild(bashienNode);
        node.AppendChild(sunaNode);
    }
    /// <summary>
    /// A leaks element is added even with no leaks, and a null list leaves it empty; each leak
    /// stores x, y and roomNO, the children getSavedShips and getHullLeaks read.
    /// </summary>
    private static void appendNodeWithLeaks(List<HullLeak> leaks, XmlNode node, XmlDocument og)
    {
        XmlNode leaksNode = og.CreateElement("leaks");
        node.AppendChild(leaksNode);
        if (leaks != null)
        {
            foreach (HullLeak leak in leaks)
            {
                XmlNode leakNode = og.CreateElement("leak");
                leaksNode.AppendChild(leakNode);
                XmlNode xNode = og.CreateElement("x");
                xNode.InnerText = leak.x.ToString();
                leakNode.AppendChild(xNode);
                XmlNode yNode = og.CreateElement("y");
                yNode.InnerText = leak.y.ToString();
                leakNode.AppendChild(yNode);
                XmlNode roomNode = og.CreateElement("roomNO");
                roomNode.InnerText = leak.roomNo.ToString();
                leakNode.AppendChild(roomNode);
            }
        }
    }
}
