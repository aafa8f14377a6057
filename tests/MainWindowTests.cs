/*
 * Tests the editor's main window on one dungeon at a time: its fields, the variable grid, layout
 * buttons, connection lines, saving and closing. Saved writes a two-layout dungeon into a per-test
 * workspace, and Open starts the editor on it and selects it. The editor is kept in a field so
 * that Dispose can close it after each test. Mouse events are raised by calling the controls'
 * protected On methods through reflection, and message boxes are answered through Ui.Run.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using MMOEctypeEditor;
using MMOEctypeEditor.Config;
using Xunit;

[Collection("UI")]
public class MainWindowTests : IDisposable
{
    private readonly string ws = Ui.Folder();
    private EctypeEditor editor;

    public void Dispose()
    {
        // The editor is marked saved first so Close does not ask about unsaved edits; a test that
        // has already closed it sets the field to null.
        if (editor != null)
        {
            editor.m_bSaved = true;
            editor.Close();
        }
    }

    /// <summary>A dungeon of two layouts, the first joined to the second, with one variable.</summary>
    private Ectype Saved(string name)
    {
        var ectype = new Ectype { Name = name, FilePath = name, EctypeID = 5, StoryExitScene = 3, StoryExitPosition = new Vector2(1, 2), EndRotation = 90 };
        ectype.m_Enviroment.Add(new Enviroment("hp", "10"));
        ectype.m_Layouts[0].Location = new Vector2(20, 50);
        ectype.m_Layouts[1].Location = new Vector2(300, 200);
        // Listing layout 1 in layout 0's layoutIndex is what gives the one connection line from 0
        // to 1.
        ectype.m_Layouts[0].layoutIndex.Add(1);
        EctypeManager.SaveToFile(Path.Combine(ws, name + ".xml"), ectype);
        return ectype;
    }

    private EctypeEditor Open(string name)
    {
        Saved(name);
        editor = Ui.Editor(ws);
        Ui.Select(editor, name);
        return editor;
    }

    private T Field<T>(string name) where T : Control
    {
        // Searches child controls recursively and takes the first match; an unknown name fails
        // with an index error.
        return (T)editor.Controls.Find(name, true)[0];
    }

    private Button LayoutButton(int layoutID)
    {
        // Disposed buttons are skipped, so a lookup after the dungeon is reselected finds the
        // buttons now shown.
        return editor.m_Mapping.First(p => p.Value.LayoutID == layoutID && !p.Key.IsDisposed).Key;
    }

    /// <summary>Opens the layout button's menu, as a right click does, and clicks the item.</summary>
    private void Menu(Button button, ToolStripMenuItem item)
    {
        Ui.RightClick(button);
        // The click is not wrapped in Ui.Run here; callers wrap the whole call when the item opens
        // a dialog.
        item.PerformClick();
        editor.contextMenuStrip1.Close();
    }

    private static void Raise(Control control, string method, EventArgs e)
    {
        // Calls a protected On method such as OnMouseUp so the control raises its event as if the
        // user had acted; a missing method fails with a null reference.
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    private void Save()
    {
        Ui.Run(() => editor.保存ToolStripMenuItem.PerformClick(), Ui.Answer("OK"));
    }

    [Fact]
    public void SelectingADungeonShowsItsFieldsVariablesLayoutsAndLines()
    {
        Open("shown");
        Assert.Equal("5", Field<TextBox>("text_EctypeID").Text);
        Assert.Equal("3", Field<TextBox>("text_exitscene").Text);
        Assert.Equal("1", Field<TextBox>("text_exitpositionx").Text);
        // The z field shows StoryExitPosition.y, here 2.
        Assert.Equal("2", Field<TextBox>("text_exitpositionz").Text);
        Assert.Equal("90", Field<TextBox>("text_endrotation").Text);
        Assert.Equal("hp", editor.dataGridView1.Rows[0].Cells[0].Value);
        Assert.Equal(new System.Drawing.Point(300, 200), LayoutButton(1).Location);
        var line = Assert.Single(editor.m_LayoutLines);
        Assert.Same(LayoutButton(0), line.start);
        Assert.Same(LayoutButton(1), line.to);
        // Selecting a dungeon loads it without marking it unsaved.
        Assert.True(editor.m_bSaved);
    }

    [Fact]
    public void EditedFieldsReachTheModel()
    {
        Open("edited");
        Field<TextBox>("text_EctypeID").Text = "9";
        Field<TextBox>("text_exitscene").Text = "4";
        Field<TextBox>("text_exitpositionx").Text = "7";
        Field<TextBox>("text_exitpositionz").Text = "8";
        Field<TextBox>("text_endrotation").Text = "45";
        Assert.Equal(9, editor.m_CurrentEctype.EctypeID);
        Assert.Equal(4, editor.m_CurrentEctype.StoryExitScene);
        // Each edit reaches the model as soon as the text changes; the z field writes
        // StoryExitPosition.y.
        Assert.Equal(8, editor.m_CurrentEctype.StoryExitPosition.y);
        Assert.Equal(45, editor.m_CurrentEctype.EndRotation);
        Assert.False(editor.m_bSaved);

        // Text that is not a number leaves the value as it was.
        Field<TextBox>("text_EctypeID").Text = "-";
        Field<TextBox>("text_exitscene").Text = "x";
        Field<TextBox>("text_exitpositionx").Text = "";
        Field<TextBox>("text_endrotation").Text = "a";
        Assert.Equal(9, editor.m_CurrentEctype.EctypeID);
        Assert.Equal(4, editor.m_CurrentEctype.StoryExitScene);
        Assert.Equal(7, editor.m_CurrentEctype.StoryExitPosition.x);
        Assert.Equal(45, editor.m_CurrentEctype.EndRotation);
    }

    [Fact]
    public void VariableRowsAreAddedAndTheRightClickedRowIsRemoved()
    {
        Open("grid");
        DataGridView grid = editor.dataGridView1;
        int row = grid.Rows.Add("mp", "3");
        // A row with an empty name is not copied into m_Enviroment.
        grid.Rows.Add("", "skipped");
        grid.CurrentCell = grid.Rows[row].Cells[0];
        // Starting an edit and then moving the current cell ends the edit, which is when the rows
        // reach the model.
        grid.BeginEdit(false);
        grid.CurrentCell = grid.Rows[row].Cells[1];
        Assert.Equal(new[] { "hp", "mp" }, editor.m_CurrentEctype.m_Enviroment.Select(v => v.name));
        Assert.False(editor.m_bSaved);

        grid.CurrentCell = grid.Rows[0].Cells[0];
        // A right click on a column header: .NET's grid raises it with row -1 (Mono's raises none).
        editor.MouseOnDataGridView(grid, new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
        Assert.False(editor.contextMenuStrip3.Visible);
        var click = new DataGridViewCellMouseEventArgs(0, row, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
        // Right-clicking the mp row while the current cell sits on the hp row shows that the
        // delete item removes the clicked row, not the current one.
        Raise(grid, "OnCellMouseClick", click);
        editor.删除ToolStripMenuItem.PerformClick();
        Assert.Equal("hp", grid.Rows[0].Cells[0].Value);
        Assert.Equal(new[] { "hp" }, editor.m_CurrentEctype.m_Enviroment.Select(v => v.name));
    }

    [Fact]
    public void LayoutsAreCreatedDraggedKeptThroughTheLayoutDialogAndDeleted()
    {
        Open("layouts");
        // A right mouse-up at (400, 300) sets where the create item places a layout; it lands at
        // (350, 275), 50 left of and 25 above the click.
        Raise(editor.panel1, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 400, 300, 0));
        editor.创建版面ToolStripMenuItem.PerformClick();
        Layout created = editor.m_CurrentEctype.m_Layouts.Last();
        Assert.Equal(new[] { 350.0, 275.0 }, new[] { created.Location.x, created.Location.y });
        Assert.False(editor.m_bSaved);

        Button button = LayoutButton(created.LayoutID);
        editor.ButtonDown(button, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        editor.ButtonMove(button, new MouseEventArgs(MouseButtons.Left, 0, 70, 45, 0));
        // After the drag, button and model hold the same location, so moving a button writes back
        // to its layout.
        editor.ButtonUp(button, new MouseEventArgs(MouseButtons.Left, 1, 70, 45, 0));
        Assert.Equal(new System.Drawing.Point(370, 295), button.Location);
        Assert.Equal(new[] { 370.0, 295.0 }, new[] { created.Location.x, created.Location.y });

        // Closing the parameters dialog without confirming leaves the button where it was dragged.
        Ui.Run(() => Menu(button, editor.参数设置ToolStripMenuItem), f => f.Close());
        Assert.Equal(new System.Drawing.Point(370, 295), LayoutButton(created.LayoutID).Location);

        // Deleting asks for confirmation, and Yes removes the layout from the model.
        Ui.Run(() => Menu(LayoutButton(created.LayoutID), editor.删除版面ToolStripMenuItem), Ui.Answer("Yes"));
        Assert.DoesNotContain(created, editor.m_CurrentEctype.m_Layouts);

        // Layout 1, joined from layout 0, is deleted; the next new layout takes its id.
        Ui.Run(() => Menu(LayoutButton(1), editor.删除版面ToolStripMenuItem), Ui.Answer("Yes"));
        editor.创建版面ToolStripMenuItem.PerformClick();
        Save();
        Ui.Select(editor, "layouts");
        // No line is drawn after the reload: the deleted layout's ID is gone from layout 0's
        // layoutIndex, so the new layout that reuses that ID is not joined to it.
        Assert.Empty(editor.m_LayoutLines);
    }

    [Fact]
    public void AConnectionIsDrawnSavedShownAgainAndRemoved()
    {
        Open("lines");
        Raise(editor.panel1, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 400, 300, 0));
        editor.创建版面ToolStripMenuItem.PerformClick();
        Button from = LayoutButton(1), to = LayoutButton(2);
        // The add-line item starts a link from layout 1; the next left press on another button
        // ends it and appends that layout's ID to the source's layoutIndex.
        Menu(from, editor.添加连线ToolStripMenuItem);
        editor.ButtonDown(to, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.Equal(new[] { 2 }, editor.m_CurrentEctype.m_Layouts[1].layoutIndex);
        Save();

        Ui.Select(editor, "lines");
        // Reloaded, the file gives two lines: 0 to 1 from Saved, and the new 1 to 2.
        Assert.Equal(2, editor.m_LayoutLines.Count);
        Assert.Contains(editor.m_LayoutLines, l => l.start == LayoutButton(1) && l.to == LayoutButton(2));

        Ui.RightClick(LayoutButton(1));
        // Hovering the remove-line item fills its dropdown, whose first entry here removes the
        // line to layout 2.
        editor.OnHoverRemoveLine(editor.删除连线ToolStripMenuItem, EventArgs.Empty);
        ((ToolStripMenuItem)editor.删除连线ToolStripMenuItem.DropDownItems[0]).PerformClick();
        editor.contextMenuStrip1.Close();
        Assert.Empty(editor.m_CurrentEctype.m_Layouts[1].layoutIndex);
        Assert.Single(editor.m_LayoutLines);
    }

    [Fact]
    public void SaveWritesTheFileThatLoadsBackWhole()
    {
        Saved("whole");
        editor = Ui.Editor(ws);
        // Saving before any dungeon is selected only shows a message, whose text ends in
        // 请先打开或者创建一个副本.
        Assert.EndsWith("请先打开或者创建一个副本", Ui.Run(() => editor.保存ToolStripMenuItem.PerformClick(), Ui.Answer("OK"))[0]);
        Ui.Select(editor, "whole");
        Layout layout = editor.m_CurrentEctype.m_Layouts[0];
        layout.LayoutArea = Area.Create(AreaType.CURVE, new object[] { 6 });
        layout.m_Exits.Add(new Passage(1, 4, 1));
        layout.m_CompleteConditions.Add(CompleteConditions.Create(CompleteConditionType.SURVIVETIME, new object[] { 30 }));
        layout.suffixEvents.Add(ExeEvents.Create(EventType.TRANSMIT, true, new object[] { new Vector2(1, 1), 2.0 }));
        var eo = new ExecuteObject();
        eo.AddCondition(ExeCondition.Create(ExeConditionsType.LAYOUTCOMPLETEDEXECUTION, new object[] { 1 }));
        eo.AddEvent(ExeEvents.Create(EventType.DELAY, false, new object[] { 1.5 }));
        var group = new ExecuteObjectGroup();
        group.AddExecuteObject(eo);
        layout.AddExecuteObjectGroup(group);
        // The area, exit, condition, transmit event and script added above all go through the
        // editor's own save path.
        Save();

        var loaded = (Ectype)EctypeManager.LoadFromXml(Path.Combine(ws, "whole.xml"), typeof(Ectype));
        Layout back = loaded.m_Layouts[0];
        Assert.Equal("hp", loaded.m_Enviroment[0].name);
        Assert.Equal(6, ((CurveArea)back.LayoutArea).CurveID);
        Assert.Equal(1, back.iExits[0].LinkedLayout);
        Assert.Equal(30, ((SurviveTime)back.CompleteConditions[0]).Time);
        Assert.Equal(2.0, ((Transmit)back.SuffixEvents[0]).Rotation);
        ExecuteObject script = back.m_ExecuteObjectGroups[0].ExecuteObjects[0];
        Assert.IsType<LayoutCompletedExecution>(script.Conditions[0]);
        Assert.Equal(1.5, ((Delay)script.Events[0]).Time);
        // A successful save clears the unsaved state.
        Assert.True(editor.m_bSaved);
    }

    [Fact]
    public void SaveNamesTheFileAfterTheFilePathOrElseTheName()
    {
        Open("named");
        // With FilePath empty the file is named after Name; once FilePath is set, it takes
        // precedence.
        editor.m_CurrentEctype.FilePath = "";
        editor.m_CurrentEctype.Name = "renamed";
        Ui.Run(() => editor.SaveEctype(), Ui.Answer("OK"));
        Assert.True(File.Exists(Path.Combine(ws, "renamed.xml")));
        editor.m_CurrentEctype.FilePath = "other";
        Ui.Run(() => editor.SaveEctype(), Ui.Answer("OK"));
        Assert.True(File.Exists(Path.Combine(ws, "other.xml")));
    }

    [Fact]
    public void SaveAsXmlAndExportAllWriteTheHandBuiltXml()
    {
        string xml = Ui.Folder();
        foreach (string name in new[] { "one", "two" })
        {
            Ectype ectype = Saved(name);
            foreach (Layout layout in ectype.m_Layouts)
            {
                // Every layout gets a curve area before the dungeon is saved again.
                layout.LayoutArea = Area.Create(AreaType.CURVE, new object[] { 2 });
            }
            EctypeManager.SaveToFile(Path.Combine(ws, name + ".xml"), ectype);
        }
        // The third argument is the XML output folder; the Lua folder is left empty.
        editor = Ui.Editor(ws, "", xml);
        // Both XML exports are private handlers, so they are invoked by reflection with a null
        // sender.
        var saveAsXml = typeof(EctypeEditor).GetMethod("保存为xmlToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.EndsWith("请先打开或者创建一个副本", Ui.Run(() => saveAsXml.Invoke(editor, new object[] { null, EventArgs.Empty }), Ui.Answer("OK"))[0]);
        Ui.Select(editor, "one");
        // Three messages follow this export, and the third reports success.
        var texts = Ui.Run(() => saveAsXml.Invoke(editor, new object[] { null, EventArgs.Empty }), Ui.Answer("OK"), Ui.Answer("OK"), Ui.Answer("OK"));
        Assert.EndsWith("保存XML文件成功", texts[2]);
        Assert.Equal("5", XDocument.Load(Path.Combine(xml, "one.xml")).Root.Element("id").Value);
        // Deleting one.xml lets the export-all run show that it writes every dungeon in the
        // workspace, not only the one that is open.
        File.Delete(Path.Combine(xml, "one.xml"));

        var exportAll = typeof(EctypeEditor).GetMethod("toolStripMenuItem3_Click", BindingFlags.NonPublic | BindingFlags.Instance);
        Ui.Run(() => exportAll.Invoke(editor, new object[] { null, EventArgs.Empty }), Ui.Answer("OK"), Ui.Answer("OK"), Ui.Answer("OK"), Ui.Answer("OK"), Ui.Answer("OK"));
        Assert.Equal(2, XDocument.Load(Path.Combine(xml, "two.xml")).Root.Element("layouts").Elements("item").Count());
        Assert.True(File.Exists(Path.Combine(xml, "one.xml")));
    }

    [Fact]
    public void ExitIsRefusedAndClosingAsksWhileThereAreUnsavedEdits()
    {
        Open("unsaved");
        Field<TextBox>("text_EctypeID").Text = "6";
        // Exit with unsaved edits only shows a message ending in 先保存，再关闭 and leaves the window
        // open.
        var texts = Ui.Run(() => editor.退出ToolStripMenuItem.PerformClick(), Ui.Answer("OK"));
        Assert.EndsWith("先保存，再关闭", texts[0]);
        Assert.True(editor.Visible);

        // Closing asks a question instead: Cancel keeps the window, and No closes it without
        // saving.
        Ui.Run(() => editor.Close(), Ui.Answer("Cancel"));
        Assert.False(editor.IsDisposed);
        Ui.Run(() => editor.Close(), Ui.Answer("No"));
        Assert.True(editor.IsDisposed);
        // The editor is already disposed, so Dispose must not close it again.
        editor = null;
    }
}
