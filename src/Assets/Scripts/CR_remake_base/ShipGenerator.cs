/*
 * Turns string keys into newly built Ship objects, either one ship or a list of enemies.
 * generateShipByString first asks MasterItemGenerator.GetShipByString and falls back to its own
 * chain of exact, case-sensitive comparisons only when that gives null; a key that matches neither
 * gives null. generateEnemiesShipbyString walks a list of keys in order and never consults
 * MasterItemGenerator, so enemy keys resolve only through its own comparisons, and unknown ones
 * are logged and dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShipGenerator : FNode
{
    public static Ship generateShipByString(string str)
    {
        // A non-null result here wins over every hard-coded key below, so a key known to both
        // sources resolves through MasterItemGenerator.
        Ship result = MasterItemGenerator.GetShipByString(str);
        if (result != null)
        {
            return result;
        }
        // Keys are checked top to bottom and the first match returns a fresh instance, so each
        // call that reaches this chain builds a new ship even for a key used before.
        if (str == "human_corvette_one")
        {
            return new Ship_human_corvette_one();
        }
        if (str == "human_corvette_two")
        {
            return new ship_human_corvette_two();
        }

        if (str == "human_frigate_two")
        {
            return new ship_human_frigate_two();
        }
        if (str == "anoa_corvette")
        {
            return new Ship_anoa_corvette();
        }
        if (str == "kaidun_corvette")
        {
            return new ship_kaidun_corvette();
        }
        if (str == "kursha_corvette")
        {
            return new Ship_kursha_corvette();
        }

        if (str == "kaidun_frigate")
        {
            return new ship_kaidun_frigate();
        }

        if (str == "kursha_frigate")
        {
            return new Ship_kursha_frigate();
        }
        if (str == "suna_corvette")
        {
            return new ship_suna_corvette();
        }
        if (str == "suna_frigate")
        {
            return new ship_suna_frigate();
        }    
        
        // Keys follow no single pattern (some carry a ship_ prefix or a number), so callers have
        // to pass each one exactly as written; a differently cased key such as Human_Cruiser
        // matches nothing.
        if (str == "tutorial")
        {
            return new TutorialShip();
        }
        if (str == "human_cruiser")
        {
            return new Ship_human_cruiser();
        }
        if (str == "kursha_cruiser")
        {
            return new Ship_kursha_cruiser();
        }
        if (str == "kaidun_cruiser")
        {
            return new Ship_kaidun_cruiser();
        }
        if (str == "suna_cruiser")
        {
            return new Ship_suna_cruiser();
        }



        // FIGHTERS
        if (str == "human_fighter1")
        {
            return new ship_human_fighter1();
        }

        if (str == "kursha_fighter")
        {
            return new Ship_kursha_fighter();
        }

        if (str == "anoa_fighter")
        {
            return new Ship_anoa_fighter();
        }

        if (str == "kaidun_fighter")
        {
            return new Ship_kaidun_fighter();
        }

        if (str == "suna_fighter")
        {
            return new ship_suna_fighter();
        }

        

        if (str == "human_freighter")
        {
            return new Ship_human_Freighter();
        }

        if (str == "spaceshuttle")
        {
            return new ship_spaceshuttle();
        }

        if (str == "ship_bountyhunter")
        {
            return new Ship_bountyhunter();
        }

        // Reaching this point means MasterItemGenerator gave null and no key matched, so the
        // method returns null and callers have to handle that.
        return result;
    }

    /// <summary>
    /// Output order follows input order, and each occurrence builds its own instance, so two
    /// "enemy_probe" entries give two separate Enemy_probe objects; an empty input gives an empty
    /// list, and a null list throws when the foreach starts.
    /// </summary>
    public static List<Ship> generateEnemiesShipbyString(List<string> str)
    {
        List<Ship> list = new List<Ship>();
        foreach (string item in str)
        {
            // Each match adds its ship and moves on to the next key, which keeps matched keys away
            // from the logging at the end of the loop body.
            if (item == "enemy_human_corvette")
            {
                list.Add(new Enemy_Human_corvette());
                continue;
            }
            if (item == "enemy_human_corvette2")
            {
                list.Add(new Enemy_human_Corvette2());
                continue;
            }
            if (item == "enemy_human_frigate2")
            {
                list.Add(new Enemy_human_frigate2());
                continue;
            }
            if (item == "enemy_human_fighter1")
            {
                list.Add(new Enemy_Human_fighter1());
                continue;
            }

            if (item == "enemy_human_fighter2")
            {
                list.Add(new Enemy_human_fighter2());
                continue;
            }
            if (item == "enemy_pirate_corvette")
            {
                list.Add(new Enemy_pirate_corvette());
                continue;
            }
            if (item == "enemy_pirate_fighter")
            {    
                list.Add(new Enemy_pirate_fighter());
                continue;
            }

            if (item == "enemy_anoa_corvette")
            {
                list.Add(new Enemy_anoa_corvette());
                continue;
            }

            if (item == "enemy_kaidun_corvette")
            {
                list.Add(new Enemy_Kaidun_corvette());
                continue;
            }
            if (item == "enemy_kursha_corvette")
            {
                list.Add(new Enemy_kursha_corvette());
                continue;
            }

            if (item == "enemy_kursha_fighter")
            {
                list.Add(new Enemy_kursha_fighter());
                continue;
            }

            if (item == "enemy_anoa_fighter")
            {
                list.Add(new Enemy_anoa_fighter());
                continue;
            }

            if (item == "enemy_kaidun_fighter")
            {
                list.Add(new Enemy_kaidun_fighter());
                continue;
            }
            if (item == "enemy_kursha_frigate")
            {
                list.Add(new Enemy_kursha_frigate());
                continue;
            }
            if (item == "enemy_kaidun_frigate")
            {
                list.Add(new Enemy_kaidun_frigate());
                continue;
            }
            if (item == "enemy_abductors")
            {
                list.Add(new Enemy_abductors());
                continue;
            }

            if (item == "enemy_suna_fighter")
            {
                list.Add(new Enemy_suna_fighter());
                continue;
            }

            if (item == "enemy_suna_corvette")
            {
                list.Add(new Enemy_suna_corvette());
                continue;
            }
            if (item == "enemy_suna_frigate")
            {
                list.Add(new Enemy_suna_frigate());
                continue;
            }
            if (item == "enemy_bashien_corvette")
            {
                list.Add(new Enemy_bashien_corvette());
                continue;
            }
            if (item == "enemy_abductors_weak")
            {
                list.Add(new Enemy_abductors_weak());
                continue;
            }
            // Cruiser keys sit after the corvette, frigate and fighter keys, but order only
            // matters for speed here because no key string appears twice in the chain.
            if (item == "enemy_human_cruiser")
            {
                list.Add(new Enemy_human_cruiser());
                continue;
            }

            if (item == "enemy_kaidun_cruiser")
            {
                list.Add(new Enemy_kaidun_cruiser());
                continue;
            }
            if (item == "enemy_kursha_cruiser")
            {
                list.Add(new Enemy_kursha_cruiser());
                continue;
            }
            if (item == "enemy_suna_cruiser")
            {
                list.Add(new Enemy_suna_cruiser());
                continue;
            }
            if (item == "enemy_human_bounty1")
            {
                list.Add(new Enemy_bount1());
                continue;
            }
            if (item == "enemy_experiment")
            {
                list.Add(new Enemy_experimental());
                continue;
            }
            if (item == "enemy_terran_corvette")
            {
                list.Add(new Enemy_terran_corvette());
                continue;
            }
            if (item == "enemy_probe")
            {
                list.Add(new Enemy_probe());
                continue;
            }
            
                // Only keys that matched nothing reach this line; they are logged and left out, so
                // the list can be shorter than the input, e.g. three keys with one misspelt give
                // two ships.
                Debug.Log(item);

        }
        return list;
    }
}
