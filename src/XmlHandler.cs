/*
 * Saves a TreeView's nodes to an XML file and rebuilds them from it. Under a TreeView root, each
 * node becomes a Node element that holds Name, Text and ImageIndex attributes and its child nodes.
 * The recursive Schreibe and Lese write and read these depth-first. Reading also collects every
 * node name in liste, which getList returns as the same list object, so that list changes with
 * each later XmlToTreeView.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace TreeSave
{
    /// <summary>
    /// Speichert den Gruppenbaum (groups.xml): je Knoten Name (Schlüssel der Gruppe), Text und ImageIndex, verschachtelt.
    /// </summary>
    public class XmlHandler
    {
        private List<string> liste = new List<string>();

        public void TreeViewToXml(TreeView tree, string path)
        {
            XmlWriterSettings einstellungen = new XmlWriterSettings();
            einstellungen.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(path, einstellungen))
            {
                writer.WriteStartElement("TreeView");
                Schreibe(writer, tree.Nodes);
                writer.WriteEndElement();
            }
        }

        private void Schreibe(XmlWriter writer, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                writer.WriteStartElement("Node");
                writer.WriteAttributeString("Name", node.Name);
                writer.WriteAttributeString("Text", node.Text);
                writer.WriteAttributeString("ImageIndex", node.ImageIndex.ToString());
                Schreibe(writer, node.Nodes);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Ersetzt die Knoten des Baums durch die der Datei
        /// </summary>
        public void XmlToTreeView(string path, TreeView tree)
        {
            XmlDocument doc = new XmlDocument();
            // Loaded before anything is cleared, so a missing or malformed file throws and leaves
            // the tree and the name list as they were.
            doc.Load(path);
            liste.Clear();
            tree.BeginUpdate();
            tree.Nodes.Clear();
            Lese(doc.DocumentElement, tree.Nodes);
            tree.EndUpdate();
        }

        private void Lese(XmlNode element, TreeNodeCollection nodes)
        {
            foreach (XmlNode kind in element.SelectNodes("Node"))
            {
                // SelectNodes takes only direct Node children, so the file's nesting becomes the
                // tree's nesting; a missing attribute throws NullReferenceException, and a
                // non-numeric ImageIndex throws FormatException on the next line.
                TreeNode node = nodes.Add(kind.Attributes["Name"].Value, kind.Attributes["Text"].Value);
                node.ImageIndex = int.Parse(kind.Attributes["ImageIndex"].Value);
                liste.Add(node.Name);
                Lese(kind, node.Nodes);
            }
        }

        /// <summary>
        /// Die Namen (Gruppenschlüssel) der zuletzt gelesenen Knoten
        /// </summary>
        public List<string> getList()
        {
            return liste;
        }
    }
}
