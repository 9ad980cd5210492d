/*
 * Checks item factories and stacking in this process, after StartHere has loaded the copied
 * resources. Subclasses uses reflection to find every type in the game's assembly that derives
 * from a given base and has a public parameterless constructor. Each of those types is created and
 * sent through MasterItemGenerator, so a class added later is checked without editing the tests.
 * The Items.xml test writes into the copy and resets a private static cache on both sides of its
 * checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// Items: the inventory's stacking, the factories of MasterItemGenerator and Items.xml.
public class ItemTests
{
	/// <summary>
	/// Types without a public parameterless constructor are left out, because
	/// Activator.CreateInstance could not build them.
	/// </summary>
	private static IEnumerable<Type> Subclasses<T>() =>
		typeof(T).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(T)) && t.GetConstructor(Type.EmptyTypes) != null);

	[Fact]
	public void ItemsStackUpToMaxStackThenStartANewStack()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		// The static inventory is emptied first, so items left by earlier tests do not join the
		// stacks.
		UI_Inventory.Clear();
		UI_Inventory.SetItems(new List<CRInventoryItem>());
		for (int i = 0; i < 11; i++)
		{
			UI_Inventory.AddItemButCheckStack(MasterItemGenerator.GenerateInventoryItemByString("healthpack20"));
		}
		// Eleven packs fill a first stack to 10, and the eleventh starts a new stack, giving
		// counts of 10 and 1.
		Assert.Equal(new[] { 10, 1 }, UI_Inventory.GetItems().Select(item => item.numberInStack));
		UI_Inventory.AddItemButCheckStack(MasterItemGenerator.GenerateInventoryItemByString("inventory_krill"));
		// Krill is a different item, so it gets its own entry instead of joining a pack stack,
		// which makes three entries.
		Assert.Equal(3, UI_Inventory.GetItems().Count);
	}

	[Fact]
	public void EachArmourPieceMakesItsItemAndTheItemMakesThePiece()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		foreach (Type type in Subclasses<CrewArmor>())
		{
			CrewArmor armor = (CrewArmor)Activator.CreateInstance(type);
			CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(armor.getINventoryItemString());
			Assert.True(item.getIsArmor(), type.Name);
			Assert.Equal(armor.inventoryItemToGenerate, item.saveName);
			Assert.Equal((armor.isHead, armor.isTorso, armor.isLegs), (item.isHeadPeice, item.isChestPeice, item.isLeggings));
			// This is the round trip back from the item to the armour class it came from.
			Assert.IsType(type, MasterItemGenerator.generateArmorByString(item.stringForItem(), 0));
		}
	}

	[Fact]
	public void EachItemKeyMakesItsClassAndEachDropMakesAnItem()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		foreach (Type type in Subclasses<CRInventoryItem>())
		{
			string key = ((CRInventoryItem)Activator.CreateInstance(type)).saveName;
			// snow melts into a puddle off a planet
			Type expected = key == "inventory_snow" && !CrewmenManager.onPlanet ? typeof(Jaltavo.inventory_puddle) : type;
			Assert.IsType(expected, MasterItemGenerator.GenerateInventoryItemByString(key));
		}
		foreach (Type type in Subclasses<DroppableItem>())
		{
			DroppableItem drop = (DroppableItem)Activator.CreateInstance(type);
			// These drops are skipped because the test does not expect them to produce a plain
			// inventory item. They are flagged data, keys, star maps, planet-level changers, quest
			// givers, coins, star-map drops and ammo.
			if (drop.justData || drop.isKey || drop.isStarmap || drop.adjustPLanetLevel || drop.givesQuestItem || drop is Coin || drop is DropStarmap || drop.name == "ammo")
			{
				continue;
			}
			CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(drop.getItemToGenerate());
			Assert.Equal(drop.getItemToGenerate(), item.saveName);
			Assert.False(string.IsNullOrEmpty(item.itemName), type.Name);
		}
		// An unknown key does not throw. It yields an item whose saveName is empty.
		Assert.Equal("", MasterItemGenerator.GenerateInventoryItemByString("no_such_item").saveName);
	}

	[Fact]
	public void AnItemsXmlEntryOverridesTheClassOfItsKey()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		File.WriteAllText(run.Resource("TextFiles/Items.xml"),
			"<ITEMS><item id=\"healthpack20\"><name>Big Pack</name><sprite>inventory_healthpack20</sprite>" +
			"<maxstack>3</maxstack><healamount>50</healamount><cost>5</cost></item></ITEMS>");
		// The private static itemList is set to null, so the next GenerateInventoryItemByString
		// reads the Items.xml just written.
		FieldInfo itemList = typeof(MasterItemGenerator).GetField("itemList", BindingFlags.Static | BindingFlags.NonPublic);
		itemList.SetValue(null, null);
		try
		{
			CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString("healthpack20");
			Assert.IsNotType<INVhealthpack20>(item);
			Assert.Equal(("Big Pack", 3, 50, 5), (item.itemName, item.maxStack, item.healAmount, item.cost));
			Assert.True(item.heals);
			// Krill has no entry in the file, so it is still made from its own class.
			Assert.IsType<INVkrill>(MasterItemGenerator.GenerateInventoryItemByString("inventory_krill"));
		}
		finally
		{
			// Resetting the cache again, even when an assertion fails, keeps later tests in this
			// process from seeing the one-entry file.
			itemList.SetValue(null, null);
		}
	}
}
