/*
 * Sets up the Kibou planet level with a single fixed map, the "sky1" background, six atlases and
 * an eight-entry loot pool. It adds no parallax layers and no events.
 */
using UnityEngine;

public class Kibou : PlanetMap 
{
	public Kibou()
	{
		backgroundstring = "sky1";
		mapToGenerate = "kibou.tmx";
		musicString = "planet_soundscape2";	
		level = "Kibou";
		planetString = "planet_mclass_dirty";
		stationString = "";
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_humanplanet");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		setAtlasesToUse("Backgrounds/", "humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		saveString = "kibou";
		// Four ammo entries come first, followed by four healthpack entries.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
			
	}
			
}
