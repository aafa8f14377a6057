/*
 * Tests the main window's settings, new-dungeon and map-offset dialogs against files on disk. Each
 * test makes temporary folders, saves dungeons into them, opens the editor and drives a dialog
 * from a menu item. It then reloads the XML or reads the application config to see what was
 * written. The settings test writes to the executable's shared configuration file, so its cleanup
 * writes that file again.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MMOEctypeEditor;
using MMOEctypeEditor.Config;
using Xunit;

[Collection("UI")]
public class MainWindowDialogsTests
{
    [Fact]
    public void SettingDlgSavesTheSixSettingsAndReloadsTheWorkspace()
    {
        string ws = Ui.Folder(), lua = Ui.Folder(), xml = Ui.Folder(), ws2 = Ui.Folder();
        Ui.Dungeon(ws, "alpha");
        Ui.Dungeon(ws2, "gamma");
        var editor = Ui.Editor(ws);
        try
        {
            Ui.Run(() => editor.设置参数ToolStripMenuItem.PerformClick(), f =>
            {
                var dlg = (SettingDlg)f;
                // The dialog opens showing the workspace the editor was started on.
                Assert.Equal(ws, dlg.textBox_WorkSpace.Text);
                dlg.textBox_WorkSpace.Text = ws2;
                dlg.textBox_UserName.Text = "user";
                dlg.textBox_PassWord.Text = "pw";
                dlg.textBox_Address.Text = "file:///repo";
                dlg.textBox_LuaSpace.Text = lua;
                dlg.textBox_XmlSpace.Text = xml;
                Ui.Click(f, "确定");
            });
            // The six settings are read from the executable's appSettings under these keys, in the
            // order the dialog's fields were filled.
            var settings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            Assert.Equal(new[] { ws2, "user", "pw", "file:///repo", lua, xml },
                new[] { "workSpace", "name", "password", "serverPath", "luaSpace", "xmlSpace" }.Select(k => settings[k].Value));
            // Changing the workspace reloads the tree from the new folder, so only ws2's dungeon
            // is listed.
            Assert.Equal(new[] { "gamma" }, editor.m_RootTreeNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
        finally
        {
            // Blanks the user name, password and address and saves again, so the values are not
            // left in the config file that other runs read.
            editor.m_UserName = editor.m_PassWord = editor.m_Address = "";
            editor.SaveAppSettings();
            editor.m_bSaved = true;
            editor.Close();
        }
    }

    [Fact]
    public void NewDungeonIsSavedAndShownOnAFreshStart()
    {
        string ws = Ui.Folder();
        var editor = Ui.Editor(ws);
        try
        {
            Ui.Run(() => editor.创建ToolStripMenuItem.PerformClick(), f =>
            {
                ((NewEctypeDlg)f).textBox_Name.Text = " delta ";
                Ui.Click(f, "确定");
            }, Ui.Answer("OK"));
            var saved = (Ectype)EctypeManager.LoadFromXml(Path.Combine(ws, "delta.xml"), typeof(Ectype));
            Assert.Equal("delta", saved.Name);
            // A new dungeon is saved with two layouts, named 入口版面 and 出口版面.
            Assert.Equal(new[] { "入口版面", "出口版面" }, saved.Layouts.Select(l => l.LayoutName));
            Assert.Equal(new[] { "delta" }, editor.m_RootTreeNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
        finally
        {
            editor.m_bSaved = true;
            editor.Close();
        }
    }

    [Fact]
    public void NewDungeonRefusesTheNameOfALoadedOne()
    {
        string ws = Ui.Folder();
        Ui.Dungeon(ws, "alpha");
        var editor = Ui.Editor(ws);
        try
        {
            Ui.Run(() => editor.创建ToolStripMenuItem.PerformClick(), f =>
            {
                ((NewEctypeDlg)f).textBox_Name.Text = "alpha";
                Ui.Click(f, "确定");
                // On a name already loaded, the dialog stays open after 确定, so the handler closes
                // it itself.
                Assert.True(f.Visible);
                f.Close();
            });
            // alpha.xml still has no name on its first layout, so it was not replaced by a new
            // dungeon with named layouts.
            Assert.Null(((Ectype)EctypeManager.LoadFromXml(Path.Combine(ws, "alpha.xml"), typeof(Ectype))).Layouts[0].LayoutName);
        }
        finally
        {
            editor.m_bSaved = true;
            editor.Close();
        }
    }

    [Fact]
    public void MapOffsetShiftsTheNamedDungeonsAndSavesEvery()
    {
        string ws = Ui.Folder();
        var alpha = new Ectype { Name = "alpha", FilePath = "alpha", EctypeID = 1, StoryExitScene = 1001, StoryExitPosition = new Vector2(1, 1) };
        alpha.m_Layouts[0].InitPos = new Vector2(2, 2);
        alpha.m_Layouts[0].RevivePoint = new Vector2(3, 3);
        alpha.m_Layouts[0].suffixEvents.Add(ExeEvents.Create(EventType.TRANSMIT, true, new object[] { new Vector2(4, 4), 0.0 }));
        var beta = new Ectype { Name = "beta", FilePath = "beta", EctypeID = 2, StoryExitScene = 1002, StoryExitPosition = new Vector2(5, 5) };
        beta.m_Layouts[0].InitPos = new Vector2(6, 6);
        EctypeManager.SaveToFile(Path.Combine(ws, "alpha.xml"), alpha);
        EctypeManager.SaveToFile(Path.Combine(ws, "beta.xml"), beta);
        var editor = Ui.Editor(ws);
        try
        {
            // beta is open and saved, which reloads the dungeon list behind the open one.
            Ui.Select(editor, "beta");
            Ui.Run(() => editor.保存ToolStripMenuItem.PerformClick(), Ui.Answer("OK"));
            // The menu item is private: it is read by reflection and clicked.
            var item = (ToolStripMenuItem)typeof(EctypeEditor).GetField("toolStripMenuItem4", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
            Ui.Run(() => item.PerformClick(), f =>
            {
                var grid = ((MapOffset)f).dataGridView1;
                // A row keyed by a dungeon name shifts that dungeon's layout points; a row keyed
                // by a number matches StoryExitScene and shifts the story exit point.
                grid.Rows.Add("alpha", "10", "20");
                grid.Rows.Add("1002", "100", "200");
                Ui.Click(f, "确定");
            }, Ui.Answer("OK"), Ui.Answer("OK"));
            var a = (Ectype)EctypeManager.LoadFromXml(Path.Combine(ws, "alpha.xml"), typeof(Ectype));
            var b = (Ectype)EctypeManager.LoadFromXml(Path.Combine(ws, "beta.xml"), typeof(Ectype));
            // Traced for alpha by 10,20: InitPos 2,2 becomes 12,22, RevivePoint 3,3 becomes 13,23,
            // the transmit target 4,4 becomes 14,24, layout 1's InitPos 0,0 becomes 10,20, and the
            // story exit 1,1 stays.
            Assert.Equal("1,1 12,22 13,23 14,24 10,20", Text(a.StoryExitPosition, a.Layouts[0].InitPos, a.Layouts[0].RevivePoint,
                ((Transmit)a.Layouts[0].SuffixEvents[0]).Position, a.Layouts[1].InitPos));
            // beta moves by 100,200 through scene 1002: its story exit 5,5 becomes 105,205 while
            // its layout's InitPos stays 6,6.
            Assert.Equal("105,205 6,6", Text(b.StoryExitPosition, b.Layouts[0].InitPos));
            Assert.Equal("105", editor.Controls.Find("text_exitpositionx", true)[0].Text);

            // Saving the open beta again must keep 105,205, so the offset reached the dungeon held
            // in memory as well as its file.
            Ui.Run(() => editor.保存ToolStripMenuItem.PerformClick(), Ui.Answer("OK"));
            b = (Ectype)EctypeManager.LoadFromXml(Path.Combine(ws, "beta.xml"), typeof(Ectype));
            Assert.Equal("105,205", Text(b.StoryExitPosition));
        }
        finally
        {
            editor.m_bSaved = true;
            editor.Close();
        }
    }

    private static string Text(params Vector2[] points)
    {
        // Formats each point as "x,y" and joins them with spaces so several points compare as one
        // string.
        return string.Join(" ", points.Select(p => p.x + "," + p.y));
    }
}
