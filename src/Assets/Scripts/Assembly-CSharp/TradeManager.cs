/// <summary>
/// Reports whether a race wants an item: humans want scrap, Anoa artifacts, Kursha data and Kaidun
/// gems. Race names match only in all-lowercase or capitalized form, and any other race wants
/// nothing.
/// </summary>
public class TradeManager : FNode
{
	public static bool getItemWantedByRacial(string race, string itemsavename)
	{
		if (race == "human" || race == "Human")
		{
			if (itemsavename == "inventory_scrap")
			{
				return true;
			}
		}
		else if (race == "anoa" || race == "Anoa")
		{
			if (itemsavename == "inventory_artifact")
			{
				return true;
			}
		}
		else if (race == "kursha" || race == "Kursha")
		{
			if (itemsavename == "inventory_data")
			{
				return true;
			}
		}
		else if ((race == "kaidun" || race == "Kaidun") && itemsavename == "inventory_gem")
		{
			return true;
		}
		return false;
	}
}
