/*
 * Checks that the editor, opened on a workspace holding two saved dungeons, lists both under its
 * root tree node, whatever order the tree gives them.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

[Collection("UI")]
public class StartTests
{
    [Fact]
    public void StartShowsEveryDungeonOfTheWorkspace()
    {
        string ws = Ui.Folder();
        Ui.Dungeon(ws, "alpha");
        Ui.Dungeon(ws, "beta");
        var editor = Ui.Editor(ws);
        try
        {
            Assert.Equal("任务列表", editor.m_RootTreeNode.Text);
            // The child texts are sorted before comparing, so only the set of names is checked and
            // not the order in which the tree adds them.
            Assert.Equal(new[] { "alpha", "beta" }, editor.m_RootTreeNode.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
        }
        finally
        {
            // As Ui.Editor's notes require, m_bSaved is set before Close at the end of every test.
            editor.m_bSaved = true;
            editor.Close();
        }
    }
}
