/*
 * A preset tutorial ship built on the Kaidun frigate. The constructor sets its energy, shields,
 * names, cargo pods and accuracy. loadTutorialStations fits three guns and seven crew stations at
 * fixed positions. Each station is powered up, and one unit moves from currentEnergy to
 * systemEnergy, so seven units leave currentEnergy in total.
 */
using UnityEngine;

public class TutorialShip : ship_kaidun_frigate
{
	
	public TutorialShip():base()
	{
		this.currentEnergy = 24;
		this.energyMax=24;
		this.engineEnergy = 8;
		this.shieldOrig=10f;
		this.shields = 10f;
		this.shipSaveName="tutorial";
		this.weaponEnergy = 8;
		this.shipName="Cpt. Edward's Ship";
		this.id="tutorialShip";
		this.cargoPods = 3;
		this.baseAccuracy = 90;
	}
	public void loadTutorialStations(){
		// The second argument is the gun slot. Slots 0, 1 and 3 are filled here, and slot 2 is not
		// touched.
		this.addGunToShip(new GUNmissileKaidun(),0);
		this.addGunToShip(new GUNprojectileANOA(),1);
		this.addGunToShip(new GUNparticleClassOne(),3);
		STATIONmedical_human medstation = new STATIONmedical_human();
		medstation.id = "med1";
		medstation.powerUp();
		currentEnergy -= 1;
		systemEnergy  += 1;
		medstation.powerCost = 1;
		medstation.x = 280f;
		medstation.y = 64f;
		this.addStationToList(medstation);
		STATIONsleep1_human sleepStation1 = new STATIONsleep1_human();
		sleepStation1.id = "slp2";
		// Every station costs 1, matching the single unit moved from currentEnergy to systemEnergy
		// after each powerUp.
		sleepStation1.powerCost = 1;
		
		sleepStation1.powerUp();
		currentEnergy -= 1;
		systemEnergy  += 1;
		sleepStation1.x = 216f;
		sleepStation1.y = 56f;
		this.addStationToList(sleepStation1);
		STATIONtactical1_human tactStation_1 = new STATIONtactical1_human();
		tactStation_1.id = "tact1";
		tactStation_1.powerCost = 1;
		
		tactStation_1.powerUp();
		currentEnergy -= 1;
		systemEnergy  += 1;
		
		// The three tactical, scanner and navigation consoles form a row at y 120, at x 24, 40, 56
		// and 88, with engineering further along at 232.
		tactStation_1.x = 40f;
		tactStation_1.y = 120f;
		this.addStationToList(tactStation_1);
		STATIONengineering2_human engStation_1 = new STATIONengineering2_human();
		engStation_1.id = "eng1";
		engStation_1.powerCost = 1;
		
		engStation_1.powerUp();
		currentEnergy -= 1;
		systemEnergy  += 1;
		
		engStation_1.x = 232f;
		engStation_1.y = 120f;
		this.addStationToList(engStation_1);
		STATIONtactical2_human tact2_Station_1 = new STATIONtactical2_human();
		tact2_Station_1.id = "tact2";
		tact2_Station_1.powerCost = 1;
		
		tact2_Station_1.powerUp();
		currentEnergy -= 1;
		systemEnergy  += 1;
		
		tact2_Station_1.x = 24f;
		tact2_Station_1.y = 120f;
		this.addStationToList(tact2_Station_1);
		STATIONscanner2_human scan_Station_1 = new STATIONscanner2_human();
		scan_Station_1.id = "scn1";
		scan_Station_1.powerCost = 1;
		
		scan_Station_1.powerUp();
		currentEnergy -= 1;
		systemEnergy  += 1;
		
		scan_Station_1.x = 56f;
		scan_Station_1.y = 120f;
		this.addStationToList(scan_Station_1);
		STATIONnavigation2_human  nav_station = new STATIONnavigation2_human ();
		nav_station.id = "nav1";
		nav_station.powerCost = 1;
		
		nav_station.powerUp();
		currentEnergy -= 1;
		systemEnergy  += 1;
		nav_station.x = 88f;
		nav_station.y = 120f;
		this.addStationToList(nav_station);
		// This fixed 12 replaces the total that systemEnergy reached through the seven increments
		// above.
		systemEnergy = 12;
	}

}
