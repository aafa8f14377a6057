using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MMOEctypeEditor;
using MMOEctypeEditor.CompleteConditionDlgs;
using MMOEctypeEditor.Config;
using MMOEctypeEditor.ExecuteObjectDlgs;
using Xunit;

/// <summary>
/// Drives the editor as a user does: modal dialogs and message boxes are answered from a
/// Windows Forms timer, each new form going to the next handler in turn.
/// </summary>
public static class Ui
{
    /// <summary>
    /// Runs act; every form that opens meanwhile is handed to the next handler. A form with no
    /// handler left is closed. Returns the title and text (a message box's message, a dialog's
    /// labels) of the forms that were seen, in order. A handler that throws closes its form, and
    /// Run throws that exception once act returns.
    /// </summary>
    public static List<string> Run(Action act, params Action<Form>[] handlers)
    {
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var texts = new List<string>();
        int next = 0;
        Exception failure = null;
        var timer = new Timer { Interval = 30 };
        timer.Tick += (s, e) =>
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => !seen.Contains(f) && f.Visible && f.Modal);
            if (form == null)
            {
                return;
            }
            seen.Add(form);
            var message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            texts.Add(form.Text + ":" + (message != null ? message.GetValue(form) : string.Join("|", Controls(form).OfType<Label>().Select(l => l.Text))));
            Action<Form> handler = next < handlers.Length ? handlers[next++] : f => f.Close();
            form.BeginInvoke(new Action(() =>
            {
                try
                {
                    handler(form);
                }
                catch (Exception e2)
                {
                    failure = failure ?? e2;
                    form.Close();
                }
            }));
        };
        timer.Start();
        try
        {
            act();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
        if (failure != null)
        {
            throw failure;
        }
        Assert.Equal(handlers.Length, next);
        return texts;
    }

    /// <summary>Clicks the button with this text (a message box's Yes, No, OK, Cancel).</summary>
    public static void Click(Form form, string text)
    {
        Controls(form).OfType<Button>().First(b => b.Text == text).PerformClick();
    }

    public static Action<Form> Answer(string text)
    {
        return f => Click(f, text);
    }

    /// <summary>
    /// A right click on the control, as the window system delivers it: the control's own
    /// ContextMenuStrip opens with the control as its SourceControl.
    /// </summary>
    public static void RightClick(Control control)
    {
        Message message = Message.Create(control.Handle, 0x0205, IntPtr.Zero, (IntPtr)((5 << 16) | 5));
        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { message });
    }

    public static IEnumerable<Control> Controls(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            yield return c;
            foreach (Control child in Controls(c))
            {
                yield return child;
            }
        }
    }

    /// <summary>
    /// An execute object's editor (events not global), shown, as a button clicks only on a shown
    /// form. It reads its SetScriptDlg parent only on 完成 and 版面完成, so none is given.
    /// </summary>
    public static EditExecuteObjectDlg Trigger(ExecuteObject eo)
    {
        var dlg = new EditExecuteObjectDlg();
        dlg.Init(null, eo);
        dlg.Show();
        return dlg;
    }

    /// <summary>A layout's completion-condition editor (events global), shown, with no parent.</summary>
    public static CompleteConditionDlg LayoutEvents(List<ExeEvents> events)
    {
        var dlg = new CompleteConditionDlg();
        dlg.Init(null, new List<CompleteConditions>(), events);
        dlg.Show();
        return dlg;
    }

    /// <summary>The event rows of either editor's tree.</summary>
    public static TreeNodeCollection EventRows(Form parent)
    {
        return Controls(parent).OfType<TreeView>().First().Nodes[1].Nodes;
    }

    /// <summary>Picks the type in the editor's event combo and clicks its add button.</summary>
    public static void AddEvent(Form parent, EventType type, Action<Form> handler)
    {
        var eeo = parent as EditExecuteObjectDlg;
        var ccd = parent as CompleteConditionDlg;
        (eeo != null ? eeo.combo_Eventtype : ccd.comboBox1).SelectedIndex = (int)type;
        Button add = eeo != null ? eeo.button2 : ccd.button4;
        Run(() => add.PerformClick(), handler);
    }

    /// <summary>Selects the event row and clicks the editor's 编辑 menu item.</summary>
    public static void EditEvent(Form parent, int row, Action<Form> handler)
    {
        TreeNode node = EventRows(parent)[row];
        node.TreeView.SelectedNode = node;
        var item = (ToolStripMenuItem)parent.GetType().GetField("编辑ToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(parent);
        Run(() => item.PerformClick(), handler);
    }

    /// <summary>A new temporary folder.</summary>
    public static string Folder()
    {
        string path = Path.Combine(Path.GetTempPath(), "ectype-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>Writes the six settings into the exe config, as SettingDlg would.</summary>
    public static void Settings(string workSpace, string luaSpace = "", string xmlSpace = "")
    {
        Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        config.AppSettings.Settings["workSpace"].Value = workSpace;
        config.AppSettings.Settings["luaSpace"].Value = luaSpace;
        config.AppSettings.Settings["xmlSpace"].Value = xmlSpace;
        config.Save();
        ConfigurationManager.RefreshSection("appSettings");
    }

    /// <summary>A dungeon saved with the program's own serializer into the folder.</summary>
    public static Ectype Dungeon(string folder, string name)
    {
        var ectype = new Ectype { Name = name, FilePath = name };
        EctypeManager.SaveToFile(Path.Combine(folder, name + ".xml"), ectype);
        return ectype;
    }

    /// <summary>
    /// The main window as Program makes it, shown, on a workspace. Close it (with m_bSaved set)
    /// at the end of the test.
    /// </summary>
    public static EctypeEditor Editor(string workSpace, string luaSpace = "", string xmlSpace = "")
    {
        Settings(workSpace, luaSpace, xmlSpace);
        // The program makes one window per process and its constructor fills these tables once.
        LuaManager.op_mapping.Clear();
        LuaManager.itoop.Clear();
        LuaManager.optoi.Clear();
        var editor = new EctypeEditor();
        editor.Show();
        Application.DoEvents();
        return editor;
    }

    /// <summary>Selects the dungeon's tree node, loading it into the window.</summary>
    public static void Select(EctypeEditor editor, string name)
    {
        editor.treeView.SelectedNode = editor.m_RootTreeNode.Nodes[name];
        Application.DoEvents();
    }
}
