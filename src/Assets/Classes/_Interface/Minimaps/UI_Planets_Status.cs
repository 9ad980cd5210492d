/*
 * Shows a status bar for the first selected crewman: name, armor, health, weapon and ammo. Update
 * runs every frame and feeds both meters, or empties them to 0 of 1 when nothing is selected. It
 * rebuilds the labels through UpdateStats only once every 0.3 seconds. Cached readings (shields,
 * armor, gunString, lastAmmo) let each label be reassigned only when its value changes. The field
 * names are crossed: the shield label and meter show armor, and the armor label and meter show
 * health.
 */
using UnityEngine;

public class UI_Planets_Status: UIBox {
	public FLabel nameLabel;

	float updateamt;
	float updateamtOG = 0.3f;

	FLabel armorLabel;
	FLabel shieldLabel;

	UI_Meter armorMeter;
	UI_Meter shieldMeter;

	FLabel weaponLabel;

	PlayerGun lastgun;
	FLabel ammoLabel;

	/// <summary>
	/// These starting values never match a real reading, so the first UpdateStats call with a
	/// crewman writes both labels.
	/// </summary>
	float shields = -1000;
	float armor = -1000;
	string gunString = "";

	float lastAmmo = -999;

	public UI_Planets_Status () {
		// The width is at least 280, otherwise half the screen width: a halfWidth of 400 gives
		// 400, and 200 gives 280.
		float w = 280;
		if(Futile.screen.halfWidth > 280){
			w = Futile.screen.halfWidth;
		}
		this.SetupUIBox (w, 40, false, false, false, false);

		nameLabel = new FLabel ("emulogic", "N/A");
		nameLabel.alignment = FLabelAlignment.Left;
		nameLabel.color = HexToColor (DBcyan ());
		nameLabel.y = (this.height / 2) - 9;
		// The left column starts 6 px in from the left edge, one line below the top edge.
		nameLabel.x = -(this.width / 2) + 6;
		this.AddChild (nameLabel);

		shieldLabel = new FLabel ("emulogic", "ARMOR: 999");
		shieldLabel.color = HexToColor (DBcyan ());
		shieldLabel.alignment = FLabelAlignment.Left;
		shieldLabel.x = nameLabel.x;
		this.AddChild (shieldLabel);

		shieldMeter = new UI_Meter (76, 8, 10, HexToColor (DBcyan ()),true );
		// Each meter sits its own width plus 30 px to the right of its label.
		shieldMeter.x = shieldLabel.x + shieldMeter.width + 30;
		this.AddChild (shieldMeter);

		armorLabel = new FLabel ("emulogic", "HEALTH: 999");
		armorLabel.color = HexToColor (DBcyan ());
		armorLabel.alignment = FLabelAlignment.Left;
		// The right column starts half the box width past the left column, less 5 px.
		armorLabel.x = nameLabel.x + (width/2) - 5;
		this.AddChild (armorLabel);

		armorMeter = new UI_Meter (76, 8, 10, HexToColor (DBcyan ()),true );
		armorMeter.x = armorLabel.x + armorMeter.width + 30;
		this.AddChild (armorMeter);

		weaponLabel = new FLabel ("emulogic", "WEAPON: N/A");
		weaponLabel.color = HexToColor (DBcyan ());
		weaponLabel.y = shieldLabel.y - 10;
		weaponLabel.alignment = FLabelAlignment.Left;
		weaponLabel.x = shieldLabel.x;
		this.AddChild (weaponLabel);

		ammoLabel = new FLabel ("emulogic", "AMMO: 0");
		ammoLabel.alignment = FLabelAlignment.Left;
		ammoLabel.y = weaponLabel.y;
		ammoLabel.x = armorLabel.x;
		this.AddChild (ammoLabel);
	}

	public void Update(){
		Crewmen toShow = null;
		// All three checks are needed before taking index 0; if any fails, toShow stays null.
		if (CrewmenManager.hasSelectedACrewman () && CrewmenManager.getSelectedCrewmen () != null && CrewmenManager.getSelectedCrewmen ().Count > 0) {
			toShow = CrewmenManager.getSelectedCrewmen () [0];
		}
		if (toShow != null) {
			shieldMeter.Update (toShow.getCurrentArmor (), toShow.getMaxArmor ());
			armorMeter.Update (toShow.getHealth(), toShow.GetHpOriginal());

			// The gun is compared by reference to lastgun, so the weapon label is touched only
			// when a different gun object appears.
			if (toShow.getGun () != null && toShow.getGun () != lastgun) { 
				lastgun = toShow.getGun ();
				weaponLabel.text = "WEAPON: " + gunString;
			}
		} else {
			shieldMeter.Update (0, 1);
			armorMeter.Update (0, 1);
		}

		// updateamt starts at 0, so the first frame refreshes right away, and later refreshes come
		// about every 0.3 s.
		if (updateamt <= 0) {
			updateamt = updateamtOG;
			UpdateStats (toShow);
		} else {
			updateamt -= Time.deltaTime;
		}
	}

	public void UpdateStats(Crewmen crew){
		if (crew != null) {
			string nameStr = crew.firstName + " " + crew.lastName;
			if (nameLabel.text != nameStr) {
				nameLabel.text = nameStr;
			}

			//weapon stats
			if (crew.getGun () != null) {
				if (crew.getGun ().name != gunString) {
					gunString = crew.getGun ().name;
					weaponLabel.text = "WEAPON: " + gunString;
				}

				// A melee gun always shows ammo 0.
				if (!crew.getGun().isMelee) {
					if (lastAmmo != crew.getGun ().currentAmmo) {
						lastAmmo = crew.getGun ().currentAmmo;
						ammoLabel.text = "AMMO: " + lastAmmo;
					}
				} else {
					if (lastAmmo != 0) {
						lastAmmo = 0;
						ammoLabel.text = "AMMO: " + 0;
					}
				}
			} else {
				if (gunString != "N/A") {
					gunString = "N/A";
					weaponLabel.text = "WEAPON: N/A";
				}
				if (lastAmmo != 0) {
					lastAmmo = 0;
					ammoLabel.text = "AMMO: " + 0;
				}
			}

			if (crew.getHealth () != armor) {
				armor = crew.getHealth ();
				// The value is floored to one decimal place: 7.46 becomes 74.6, then 74, then 7.4.
				armorLabel.text = "HEALTH: " + ((Mathf.Floor (armor * 10.0f)) / 10.0f);
			}
			if (crew.getCurrentArmor () != shields) {
				shields = crew.getCurrentArmor ();
				shieldLabel.text = "ARMOR: " + ((Mathf.Floor (shields * 10.0f)) / 10.0f);
			}


		}else{
			// With no crewman, the labels reset to empty or zero. The weapon label is checked by
			// its text, and gunString is reset along with it.
			if (nameLabel.text != "") {
				nameLabel.text = "";
			}
			if (armor != 0) {
				armor = 0;
				armorLabel.text = "HEALTH: " + 0;
			}
			if (shields != 0) {
				shields = 0;
				shieldLabel.text = "ARMOR: "+ 0;
			}
			//weapon stats
			if (weaponLabel.text != "WEAPON: N/A") {
				weaponLabel.text = "WEAPON: N/A";
				gunString = "N/A";
			}
		}
	}
}
