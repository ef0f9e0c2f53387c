using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DigiJay;
using TreeSave;
using Xunit;

namespace DigiJay.Tests
{
    public class ArchiveTests
    {
        private static string[] Knoten(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Name + "|" + n.Text + "|" + n.ImageIndex }.Concat(Knoten(n.Nodes))).ToArray();
        }

        [Fact]
        public void GroupTreeIsWrittenAndReadBack()
        {
            string datei = Path.Combine(TestFiles.Folder(), "groups.xml");
            TreeView baum = new TreeView(), zurueck = new TreeView();
            baum.Nodes.Add("SUCHE", "SUCHE").ImageIndex = 0;
            TreeNode rock = baum.Nodes.Add("ROCK", "ROCK");
            rock.Nodes.Add("ROCK%80ER", "80ER").ImageIndex = 1;
            rock.Nodes[0].Nodes.Add("ROCK%80ER%LIVE", "LIVE").ImageIndex = 1;
            zurueck.Nodes.Add("ALT", "ALT");
            XmlHandler xml = new XmlHandler();
            xml.TreeViewToXml(baum, datei);
            xml.XmlToTreeView(datei, zurueck);
            Assert.Equal(Knoten(baum.Nodes), Knoten(zurueck.Nodes));
            Assert.Equal(new[] { "SUCHE", "ROCK", "ROCK%80ER", "ROCK%80ER%LIVE" }, xml.getList());
        }

        [Fact]
        public void RatingReachesTheArchiveRows()
        {
            ProgSettings settings = TestFiles.Settings();
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 1, artist: "A", title: "B");
            MP3List liste = new MP3List(settings);
            liste.addGroup("EINS", true);
            liste.addGroup("ZWEI", true);
            liste.addtoFileList(new MP3TAG(wav, settings), "EINS");
            liste.addtoFileList(new MP3TAG(wav, settings), "ZWEI");
            Ui.Run(() => Threading.Archiv = liste);
            MP3TAG tag = new MP3TAG(wav, settings);
            tag.Rating = 153;
            Thread t = new Thread(() => Threading.WriteRating(new Hashtable { { "Rate", tag.Rating }, { "file", tag.filename } }));
            t.Start();
            t.Join();
            Ui.Run(() => Assert.True(Ui.WaitFor(() => liste.getList().All(tab => (int)tab.Rows[0]["Rating"] == 153))));
        }
    }
}
