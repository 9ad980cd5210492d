/*
 * Configures the wiegre station map: its tile map file, music, art atlases, planet sprite, two
 * star parallax layers and loot pool, with saving and fog of war turned off. The constructor only
 * sets fields inherited from PlanetMap.
 */
using UnityEngine;


public class station_wiegre : PlanetMap
{
    public station_wiegre()
    {
        backgroundstring = "title_stars1";
        mapToGenerate = "station_wiegre.tmx";
        musicString = "planet_soundscape3";
        // Same level value as station_yunqi.
        level = "yunqi";

        setAtlasesToUse("Atlases/", "tileset_sunaship");
        setAtlasesToUse("Atlases/", "titlegfx");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        noSave = true;
        planetString = "planet_barren_greycontinents";
        // Empty station string, where station_yunqi names a starport.
        stationString = "";

        usesFoW = false;

        ParallaxNode node = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false);
        parallaxLayers.addNodeToManager(node);



        ParallaxNode node2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960f);
        parallaxLayers.addNodeToManager(node2);

        // node gets followIndex 1 and node2 gets 0, the reverse of their add order.
        node.followIndex = 1;
        node2.followIndex = 0;

        saveString = "wiegre";

        // Loot pool of 18 entries: six ammo, six healthpacks, and one of each standard armour and
        // spacesuit piece.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");

        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");

        lootList.Add("drop_standardarmor_head");
        lootList.Add("drop_standardarmor_chest");
        lootList.Add("drop_standardarmor_legs");

        lootList.Add("drop_spacesuit_head");
        lootList.Add("drop_spacesuit_chest");
        lootList.Add("drop_spacesuit_legs");
    }


}
