using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MMOEctypeEditor;
using MMOEctypeEditor.Config;
using Xunit;

/// <summary>
/// The tree's SVN menu on a working copy of a local repository whose dungeon file carries
/// svn:needs-lock, and the 关于 menu's Lua round trip.
/// </summary>
[Collection("UI")]
public class SvnAndAboutTests
{
    /// <summary>
    /// Start sets url and ws, and Xml reads ws, so a test must call Start before it uses any of the
    /// three.
    /// </summary>
    private string url;
    private string ws;
    private string Xml { get { return Path.Combine(ws, "d.xml"); } }

    /// <summary>A repository holding d.xml (read-only until locked) and a working copy of it.</summary>
    private EctypeEditor Start()
    {
        string root = Ui.Folder();
        Svnadmin("create " + root + "/repo");
        url = "file://" + root + "/repo";
        ws = Path.Combine(root, "ws");
        Svn("checkout " + url + " " + ws);
        Ui.Dungeon(ws, "d");
        Svn("add " + Xml);
        Svn("propset svn:needs-lock * " + Xml);
        Svn("commit -m init " + ws);
        var editor = Ui.Editor(ws);
        // Selecting d loads it into the window, so the menu items act on that dungeon.
        Ui.Select(editor, "d");
        return editor;
    }

    private static void Close(EctypeEditor editor)
    {
        editor.m_bSaved = true;
        editor.Close();
    }

    private static void Click(ToolStripMenuItem item, params Action<Form>[] handlers)
    {
        // Run closes any form that has no handler left but still lists it. Skipping the handled
        // ones and asserting emptiness makes any extra dialog, such as an error box, fail the
        // test.
        Assert.Empty(Ui.Run(item.PerformClick, handlers).Skip(handlers.Length));
    }

    /// <summary>Writes the dungeon d with this id into the folder, as an edit on disk.</summary>
    private static void Edit(string folder, int id)
    {
        string path = Path.Combine(folder, "d.xml");
        // The read-only attribute that svn sets on a needs-lock file is cleared first, so the
        // write is not blocked.
        File.SetAttributes(path, FileAttributes.Normal);
        EctypeManager.SaveToFile(path, new Ectype { Name = "d", FilePath = "d", EctypeID = id });
    }

    [Fact]
    public void CheckOutMakesTheFileWritable()
    {
        var editor = Start();
        try
        {
            Assert.True(new FileInfo(Xml).IsReadOnly);
            Click(editor.checkOutToolStripMenuItem);
            Assert.False(new FileInfo(Xml).IsReadOnly);
            Assert.Equal(1, editor.m_RootTreeNode.Nodes["d"].ImageIndex);
            // svn info on the repository URL shows a lock token only while the file is locked
            // there.
            Assert.Contains("Lock Token", Svn("info " + url + "/d.xml"));
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void CheckInCommitsTheEditAndMakesTheFileReadOnly()
    {
        var editor = Start();
        try
        {
            string before = File.ReadAllText(Xml);
            Click(editor.checkOutToolStripMenuItem);
            Edit(ws, 7);
            // A commit that the repository refuses is shown, and a later check-in still commits.
            string hook = Path.Combine(Path.GetDirectoryName(ws), "repo", "hooks", "pre-commit");
            File.WriteAllText(hook, "#!/bin/sh\nexit 1\n");
            Run("chmod", "+x " + hook);
            string shown = null;
            // The handler records the box's title and message and then closes it, and Click
            // asserts that no other form appeared.
            Click(editor.checkInToolStripMenuItem, f => { shown = f.Text + ":" + Message(f); f.Close(); });
            Assert.StartsWith("svn checkin error:", shown);
            // The rejected commit must leave the repository's copy unchanged.
            Assert.Equal(before, Svn("cat " + url + "/d.xml"));
            // Once the hook is removed the next check-in is accepted. The checks that follow need
            // the file read-only again, image index 0, the new content in the repository, and the
            // lock released.
            File.Delete(hook);
            Click(editor.checkInToolStripMenuItem);
            Assert.True(new FileInfo(Xml).IsReadOnly);
            Assert.Equal(0, editor.m_RootTreeNode.Nodes["d"].ImageIndex);
            Assert.NotEqual(before, File.ReadAllText(Xml));
            Assert.Equal(File.ReadAllText(Xml), Svn("cat " + url + "/d.xml"));
            Assert.DoesNotContain("Lock Token", Svn("info " + url + "/d.xml"));
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void DeleteRemovesTheDungeonFromRepositoryFolderAndTree()
    {
        var editor = Start();
        try
        {
            Click(editor.checkOutToolStripMenuItem);
            // Deleting asks for confirmation, which is answered with OK.
            Click(editor.deleteToolStripMenuItem, Ui.Answer("OK"));
            Assert.False(File.Exists(Xml));
            Assert.False(editor.m_RootTreeNode.Nodes.ContainsKey("d"));
            // d.xml is missing from the repository listing, so the deletion was committed and not
            // just made on disk.
            Assert.DoesNotContain("d.xml", Svn("list " + url));
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void UpdateBringsInACommitFromAnotherWorkingCopy()
    {
        var editor = Start();
        try
        {
            string other = ws + "2";
            Svn("checkout " + url + " " + other);
            // Edit clears the read-only attribute, since the file in this unlocked second working
            // copy is read-only.
            Edit(other, 9);
            Svn("commit -m other " + other);
            Click(editor.updateToolStripMenuItem);
            Assert.Equal(File.ReadAllText(Path.Combine(other, "d.xml")), File.ReadAllText(Xml));
            Assert.Equal(0, editor.m_RootTreeNode.Nodes["d"].ImageIndex);
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void CleanUpRunsWithoutAnError()
    {
        var editor = Start();
        try
        {
            // No dialog may appear, since an svn failure would show up as an error box.
            Click(editor.cleanUpToolStripMenuItem);
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void RevertUndoesALocalEdit()
    {
        var editor = Start();
        try
        {
            string before = File.ReadAllText(Xml);
            Click(editor.checkOutToolStripMenuItem);
            Edit(ws, 5);
            Click(editor.revertToolStripMenuItem);
            Assert.Equal(before, File.ReadAllText(Xml));
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void ReloadShowsTheFileOnDisk()
    {
        var editor = Start();
        try
        {
            Click(editor.checkOutToolStripMenuItem);
            Edit(ws, 42);
            // Reload asks for confirmation before it reads the file again.
            Click(editor.reloadToolStripMenuItem, Ui.Answer("OK"));
            // 42 in the ID box shows that the value came from the edited file on disk.
            Assert.Equal("42", Ui.Controls(editor).OfType<TextBox>().First(t => t.Name == "text_EctypeID").Text);
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void SvnErrorReachesTheUser()
    {
        // This folder is not a working copy, so svn update fails, and the error box must carry
        // both the title and svn's error number.
        string plain = Ui.Folder();
        Ui.Dungeon(plain, "d");
        var editor = Ui.Editor(plain);
        try
        {
            Ui.Select(editor, "d");
            string shown = null;
            Click(editor.updateToolStripMenuItem, f => { shown = f.Text + ":" + Message(f); f.Close(); });
            Assert.StartsWith("svn update error:", shown);
            Assert.Contains("Error: 155007", shown);
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void AboutWithoutTestLuaWritesNothing()
    {
        string dir = Ui.Folder();
        // The 关于 handler uses a relative path, so the current directory is pointed at an empty
        // temp folder and restored in finally.
        string cwd = Environment.CurrentDirectory;
        var editor = Ui.Editor(Ui.Folder());
        try
        {
            Environment.CurrentDirectory = dir;
            Assert.Empty(Ui.Run(editor.关于ToolStripMenuItem.PerformClick));
            // The folder stays empty, so nothing was written when test.lua was absent.
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
            Close(editor);
        }
    }

    [Fact]
    public void AboutWritesTest2LuaWithTheSameTable()
    {
        string dir = Ui.Folder();
        // On Unix "E:" is an ordinary folder name, so "E:/test.lua" resolves inside dir.
        Directory.CreateDirectory(Path.Combine(dir, "E:"));
        // The table covers a string, integers, a float, a boolean, a nested table, a mixed array
        // and a quoted key with escaped quotes and a newline. Its leaves are name, id, rate,
        // pos.x, pos.tag, open, waves.1.count, waves.2 and boss name, nine in all.
        File.WriteAllText(Path.Combine(dir, "E:/test.lua"),
            "return { name = \"副本\", id = 3, rate = 0.5, pos = { x = 1.25, tag = \"a\" }, open = true,"
            + " waves = { { count = 2 }, 5 }, [\"boss name\"] = \"他说：\\\"走\\\"\\n\" }");
        string cwd = Environment.CurrentDirectory;
        var editor = Ui.Editor(Ui.Folder());
        try
        {
            Environment.CurrentDirectory = dir;
            Ui.Run(editor.关于ToolStripMenuItem.PerformClick);
            string table = Table(Path.Combine(dir, "E:/test.lua"));
            Assert.Contains("name=String:副本", table);
            // test2.lua must flatten to the same lines, so every key, type and value has to
            // survive the write.
            Assert.Equal(table, Table(Path.Combine(dir, "E:/test2.lua")));
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
            Close(editor);
        }
    }

    /// <summary>The returned table of a Lua file, flattened to sorted "path=value" lines.</summary>
    private static string Table(string path)
    {
        var lines = new List<string>();
        // DoString returns the chunk's results as an array, and its first element is the returned
        // table.
        Flatten(new LuaInterface.Lua().DoString(File.ReadAllText(path))[0] as LuaInterface.LuaTable, "", lines);
        // The nine leaves traced in the test's Lua source must all be present.
        Assert.Equal(9, lines.Count);
        // The lines are sorted ordinally because the order of a Lua table's keys is not fixed.
        return string.Join("\n", lines.OrderBy(l => l, StringComparer.Ordinal));
    }

    private static void Flatten(LuaInterface.LuaTable table, string prefix, List<string> lines)
    {
        foreach (object key in table.Keys)
        {
            object value = table[key];
            if (value is LuaInterface.LuaTable)
            {
                // Nested keys are joined with dots, and array positions appear as numbers, so the
                // first wave's count becomes waves.1.count.
                Flatten((LuaInterface.LuaTable)value, prefix + key + ".", lines);
            }
            else
            {
                // The runtime type name is part of each line, so a value written back with another
                // type no longer matches.
                lines.Add(prefix + key + "=" + value.GetType().Name + ":" + value);
            }
        }
    }

    /// <summary>The text of a Mono message box.</summary>
    private static string Message(Form box)
    {
        // Mono's message box keeps its text in a private field, which is read here through
        // reflection, as Ui.Run does.
        return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
    }

    private static string Svn(string args)
    {
        // --non-interactive keeps svn from waiting for a prompt that no one would answer.
        return Run("svn", "--non-interactive " + args);
    }

    private static void Svnadmin(string args)
    {
        Run("svnadmin", args);
    }

    private static string Run(string exe, string args)
    {
        var info = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process p = Process.Start(info))
        {
            string output = p.StandardOutput.ReadToEnd();
            string error = p.StandardError.ReadToEnd();
            p.WaitForExit();
            // A nonzero exit fails the test with the command and its stderr in the message.
            Assert.True(p.ExitCode == 0, exe + " " + args + ": " + error);
            return output;
        }
    }
}
