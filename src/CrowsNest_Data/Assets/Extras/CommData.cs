/*
 * Holds what a comm screen needs for one speaker: a portrait, a display name, a music key and a
 * dialogue tree built from an XML file. dialoagueForId forms an XPath from dir, id and "']", finds
 * that dialogue element, and turns each of its response children into a DialogueNode whose choices
 * take their flags from tagged child elements. A missing file, or a missing or empty element,
 * yields a one-node error tree instead. Subclasses set document and path and call it from their
 * constructors, so the tree exists once construction ends.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class CommData : FNode{
	public Portrait portrait;
	public string name = "";
	public string music = "";
	public DialogueTree dialoguetree;
	public string document = "";
	public string path = "";
	public int questItem = 999;

	public void dialoagueForId(string id,string doc,string dir){
		bool err = false;
		XmlDocument doct = new XmlDocument();
		XmlNode node = null;
		if(!File.Exists(doc))
			{err = true;}
		if(!err){
		// With no resolver, loading does not fetch external resources such as a DTD named in the
		// file.
		doct.XmlResolver = null;
		doct.Load(doc);
	
		XmlElement root     = doct.DocumentElement;
		
		string path = dir + id + "']";
		node = root.SelectSingleNode(path);
		}
	
		
		// This also catches a missing file, because node is still null when loading was skipped.
		if(node==null || node.ChildNodes == null || node.ChildNodes.Count == 0)
			{err = true;}
		if(err){
			// Fallback tree: one node with the text "ERROR " plus the file path, and one exit
			// choice whose target index is 999.
			DialogueTree errTree = new DialogueTree();
			DialogueNode err_node = new DialogueNode();
			err_node.nodeText = "ERROR " + doc;
			DialogueChoice errChoice = new DialogueChoice();
			errChoice.choiceText = "Exit This Error";
			errChoice.indexToGoTo = 999;
			err_node.addChoice(errChoice);
			errTree.addAReponse(err_node);
			Debug.Log(errTree.getANodeByIndex(0).nodeText);
			dialoguetree = errTree;
			return;}else{

			
		dialoguetree = new DialogueTree();
		// Children that are not named response are skipped. Response elements are added in
		// document order.
		for(int i=0; i < node.ChildNodes.Count; i++){
			if(node.ChildNodes[i].Name == "response"){
				DialogueNode new_node = new DialogueNode();
				foreach(XmlNode detail in node.ChildNodes[i].ChildNodes){
					if(detail.Name =="text"){
						new_node.nodeText = detail.InnerText;
					}else if(detail.Name == "choice"){
						DialogueChoice new_choice = new DialogueChoice();
						new_node.addChoice(new_choice);
						foreach(XmlNode choicedets in detail.ChildNodes){
							if(choicedets.Name == "ctext"){
								new_choice.choiceText = choicedets.InnerText;
							}
							// hex is stored only when it has text.
							if(choicedets.Name == "hex" && choicedets.InnerText != null && choicedets.InnerText != ""){
								new_choice.hexValue = choicedets.InnerText;
							}
							if(choicedets.Name == "goto"){
								// int.Parse throws on text that is not a number, which stops the
								// whole load.
								new_choice.indexToGoTo = int.Parse(choicedets.InnerText);
							}
							// The req text is split on '=' into a code and an argument. For
							// example, "996=abc*3" gives requirement "abc" and amount 3. "993"
							// needs no argument and only sets alert. Codes 989, 997, 996 and 994
							// read badEndings[1], so they expect text after '='.
							if(choicedets.Name == "req" && choicedets.InnerText != ""){
								if(choicedets.InnerText == "993"){
									new_choice.alert = true;
								}
								string[] badEndings = choicedets.InnerText.Split('=');
								if(badEndings[0] == "989"){
									if(!StatsAndModiferManager.isPlanetComplete(badEndings[1])){
										new_choice.deleate = true;
									}
								}
								if(badEndings[0] == "997"){
									new_choice.requiresPlanetComplete = true;
									new_choice.requirement = badEndings[1];
								}else if(badEndings[0] == "996"){
									new_choice.requiresPlanetLevel = true;
									string[] d_req = badEndings[1].Split('*');
									new_choice.requirement = d_req[0];
									new_choice.amount = int.Parse(d_req[1]);
								}else if(badEndings[0] == "994"){
									new_choice.requiresMapLevel = true;
									new_choice.maplevel = int.Parse(badEndings[1]);
								} 
							}
							// Format is "name*n": for example, "abc*2" sets planetToUpgrade to
							// "abc" and amountToGive to 2.
							if(choicedets.Name == "addpl" && choicedets.InnerText != ""){
								new_choice.givesNewPlanetLevel = true;
								string[] d_levels = choicedets.InnerText.Split('*');
								new_choice.planetToUpgrade = d_levels[0];
								new_choice.amountToGive = int.Parse(d_levels[1]);
							}
							// requirement and amount are also written by req, giveDY and addrep,
							// so the tag that comes last in the choice wins.
							if(choicedets.Name == "itemreq" && choicedets.InnerText != ""){
								new_choice.requiresItem = true;
								string[] req_stuff = choicedets.InnerText.Split('*');
								new_choice.requirement = req_stuff[0];
								new_choice.amount = int.Parse(req_stuff[1]);
							}
							if(choicedets.Name == "giveDY" && choicedets.InnerText != "" ){
								new_choice.givesMoney = true;
								new_choice.amount = int.Parse(choicedets.InnerText);
							}
							if(choicedets.Name == "dropItem" && choicedets.InnerText != ""){
								new_choice.dropsItem = true;
								new_choice.itemToDrop = choicedets.InnerText;
							}
							if(choicedets.Name == "questitem" && choicedets.InnerText != ""){
								new_choice.givesQuestItem = true;
								new_choice.itemToDrop = choicedets.InnerText;
							}
							// Format is "faction*n": for example, "anoa*-5" sets adjustsAnoaRep
							// and adjustsRep, with amount -5. A zero amount or an unlisted faction
							// name leaves the choice unchanged.
							if(choicedets.Name == "addrep" && choicedets.InnerText != ""){
								string[] items = choicedets.InnerText.Split('*');
								int amount = int.Parse(items[1]);
								if(amount != 0 && items[0]=="human"){
									new_choice.adjustsHumanRep = true;
									new_choice.amount = amount;
									new_choice.adjustsRep = true;
								} else if(amount != 0 && items[0]=="anoa"){
									new_choice.adjustsAnoaRep = true;
									new_choice.amount = amount;
									new_choice.adjustsRep = true;
								} else if(amount != 0 && items[0]=="kaidun"){
									new_choice.adjustskaidunRep = true;
									new_choice.amount = amount;
									new_choice.adjustsRep = true;
								} else if(amount != 0 && items[0]=="kursha"){
									new_choice.adjustsKursahRep = true;
									new_choice.amount = amount;
									new_choice.adjustsRep = true;
								} else if(amount != 0 && items[0]=="suna"){
									new_choice.adjustsSunaRep = true;
									new_choice.amount = amount;
									new_choice.adjustsRep = true;
								} else if(amount != 0 && items[0]=="pirate"){
									new_choice.adjustsPirateRep = true;
									new_choice.amount = amount;
									new_choice.adjustsRep = true;
								}
								
							}
						}
					// Runs after all of the choice's tags are read. It clears the planet, map,
					// money, quest and upgrade settings and sets requiresPlanetComplete with
					// requirement "1986". alert, requiresItem, dropsItem and the reputation flags
					// stay as parsed.
					if(new_choice.deleate == true){
						new_choice.requiresMapLevel = false;
						new_choice.requiresPlanetComplete = true;
						new_choice.requiresPlanetLevel = false;
						new_choice.amount = 0;
						new_choice.amountToGive = 0;
						new_choice.planetToUpgrade = "";
						new_choice.givesNewPlanetLevel = false;
						new_choice.givesMoney = false;
						new_choice.givesQuestItem = false;
						new_choice.requirement = "1986";
					
					}
					}
				}
				// The node is added even when it had no text or choice children.
				dialoguetree.addAReponse(new_node);
				}
			}
		}
	}

}
