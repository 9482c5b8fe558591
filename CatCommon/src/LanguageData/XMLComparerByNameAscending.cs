/*
 * Orders XmlNode instances ascending by their name attribute, so a sort taking IComparer<XmlNode>
 * puts them in name order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace CatCommon.LanguageData
{
    public class XMLComparerByNameAscending : IComparer<XmlNode>
    {
        public Int32 Compare(XmlNode firstNode, XmlNode secondNode)
        {
            string firstNodeName;
            string secongNodeName;

            // Both nodes must carry a name attribute, because indexing a missing attribute gives
            // null and reading its Value then throws.
            firstNodeName = firstNode.Attributes["name"].Value;
            secongNodeName = secondNode.Attributes["name"].Value;
            return firstNodeName.CompareTo(secongNodeName);
        }
    }
}
