/*
 * Holds a loaded XML document together with its file path and game identifier.
 */
using System.Xml;
using System.Xml.XPath;
using UnityEngine;

public class PlanetSaveData : FNode
{
    public XmlDocument document;
	public string filepath;

    public string gameID;

}
