/*
 * Sets up the zoo level in its constructor. It chooses one of two map files by whether planet
 * "game" is complete, adds two rain parallax layers, fills a small loot list and names "game" as
 * the objective planet.
 */
using UnityEngine;

public class Zoo_zoo : PlanetMap
{
    public Zoo_zoo()
        :base()
    {
        this.backgroundstring = "zoobg";
        musicString = "planet_soundscape1";
        // If "game" is complete the map is zoo-2.tmx, otherwise zoo.tmx. The same string is
        // assigned to objectivePlanet further down.
        if (StatsAndModiferManager.isPlanetComplete("game"))
        {
            mapToGenerate = "zoo-2.tmx";
        }
        else
        {
            mapToGenerate = "zoo.tmx";
        }
        level = "zoo";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_zoo");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        planetString = "planet_finale";
        stationString = "";
        noSave = true;

        // The two rain layers differ only in the sixth argument, 1f versus .5f. The fifth argument
        // works out to 7f (14.0f / 2).
        ParallaxNode p = new ParallaxNode("rain", false, true, false, 14.0f / 2, 1f, false, 0);
        // The third argument is half the current screen height, for example 320 on a 640-high
        // screen.
        p.setAsRain(.001f, .005f, Futile.screen.height / 2);
        this.parallaxLayers.addNodeToManager(p);
        ParallaxNode p2 = new ParallaxNode("rain", false, true, false, 14.0f / 2, .5f, false, 0);
        p2.setAsRain(.001f, .005f, Futile.screen.height / 2);
        this.parallaxLayers.addNodeToManager(p2);

        saveString = "zoo";

        // This adds 4 ammo, 4 healthpack and one drop_healthpack20, 9 entries. noSave is set to
        // true earlier in the constructor.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_healthpack20");

        objectivePlanet = "game";

    }
}
