/*
 * Configures the yunqi station map: its tile map file, music, art atlases, gas-giant planet
 * sprite, starport station, two star parallax layers and loot pool, with saving and fog of war
 * turned off. The constructor only sets fields inherited from PlanetMap.
 */
using UnityEngine;

public class station_yunqi : PlanetMap
{
    public station_yunqi()
    {
        backgroundstring = "title_stars1";
        mapToGenerate = "station_yunqi.tmx";
        musicString = "planet_soundscape2";
        level = "yunqi";

        setAtlasesToUse("Atlases/", "tileset_human");
        setAtlasesToUse("Atlases/", "titlegfx");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        planetString = "planet_gas_red";
        // Names a starport, where station_wiegre leaves this empty.
        stationString = "starport1";
        
        noSave = true;
        // Prefixed with station_, unlike the plain wiegre in station_wiegre.
        saveString = "station_yunqi";


        ParallaxNode node = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false);
        parallaxLayers.addNodeToManager(node);



        ParallaxNode node2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960f);
        parallaxLayers.addNodeToManager(node2);

        // node gets followIndex 1 and node2 gets 0, the reverse of their add order.
        node.followIndex = 1;
        node2.followIndex = 0;

        usesFoW = false;

        // Same 18-entry loot pool as station_wiegre: six ammo, six healthpacks, and one of each
        // armour and spacesuit piece.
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
