/*
 * Drives the editor's layout dialogs the way a user would, then reads the dungeon model to check
 * what each dialog wrote. Each test saves one dungeon into a fresh workspace, opens the editor on
 * it and selects it. It then right-clicks layout 0's button and picks a menu item. The handlers
 * passed along are listed in the order the dialogs open, nested dialogs included. Every test marks
 * the editor saved before closing it, because closing with unsaved edits asks a question that no
 * handler answers. The last test skips the UI and only checks that one script condition survives a
 * save and a load.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MMOEctypeEditor;
using MMOEctypeEditor.CompleteConditionDlgs;
using MMOEctypeEditor.Config;
using MMOEctypeEditor.ExecuteObjectDlgs;
using Xunit;

[Collection("UI")]
public class LayoutDialogsTests
{
    /// <summary>A workspace with one dungeon whose two layouts sit at (20, 50) and (300, 200), selected.</summary>
    private static EctypeEditor Open()
    {
        string ws = Ui.Folder();
        var ectype = new Ectype { Name = "d", FilePath = "d" };
        // Relies on a new Ectype already holding at least two layouts; the two distinct positions
        // let the tests see that a dialog leaves button locations alone.
        ectype.m_Layouts[0].Location = new Vector2(20, 50);
        ectype.m_Layouts[1].Location = new Vector2(300, 200);
        EctypeManager.SaveToFile(Path.Combine(ws, "d.xml"), ectype);
        var editor = Ui.Editor(ws);
        Ui.Select(editor, "d");
        return editor;
    }

    private static Button ButtonOf(EctypeEditor editor, int layoutID)
    {
        // m_Mapping pairs each layout button with its layout; First throws when no button shows
        // the given layout ID, which fails the test at once.
        return editor.m_Mapping.First(p => p.Value.LayoutID == layoutID).Key;
    }

    /// <summary>Right-clicks layout 0's button, as the user does, and clicks the menu item.</summary>
    private static void Menu(EctypeEditor editor, ToolStripMenuItem item, params Action<Form>[] handlers)
    {
        // The right click makes layout 0 the one the menu acts on, so every test here reads back
        // m_Layouts[0].
        Ui.RightClick(ButtonOf(editor, 0));
        Ui.Run(() => item.PerformClick(), handlers);
        // Closing the context menu keeps it from staying open into the next step or test.
        editor.contextMenuStrip1.Close();
    }

    private static void Close(EctypeEditor editor)
    {
        // Marking the editor saved lets Close go through without the unsaved-changes question that
        // ExitIsRefusedAndClosingAsksWhileThereAreUnsavedEdits answers.
        editor.m_bSaved = true;
        editor.Close();
    }

    [Fact]
    public void ParamsSettingWritesTheLayoutAndThePanelShowsIt()
    {
        var editor = Open();
        try
        {
            Menu(editor, editor.参数设置ToolStripMenuItem, f =>
            {
                var d = (SetLayoutParamsDlg)f;
                d.text_Name.Text = "第一关";
                // Index 2 of the type combo is read back as LayoutType.NORMAL, and index 1 of the
                // area combo gives a CircularArea built from the circle fields below.
                d.combo_Type.SelectedIndex = 2;
                d.combo_Area.SelectedIndex = 1;
                d.text_CircleX.Text = "1";
                d.text_CircleY.Text = "2";
                d.text_Radius.Text = "3.5";
                d.text_ReviveX.Text = "4";
                d.text_ReviveY.Text = "5";
                d.text_InitX.Text = "6";
                d.text_InitY.Text = "7";
                d.text_Rotation.Text = "1.5";
                d.text_GFXID.Text = "8";
                d.check_Transmit.Checked = true;
                d.text_DragCount.Text = "2";
                Ui.Click(d, "确定");
            });
            Layout layout = editor.m_CurrentEctype.m_Layouts[0];
            Assert.Equal("第一关", layout.LayoutName);
            Assert.Equal(LayoutType.NORMAL, layout.LayoutType);
            var area = Assert.IsType<CircularArea>(layout.LayoutArea);
            Assert.Equal(new[] { 1.0, 2.0, 3.5 }, new[] { area.Pos.x, area.Pos.y, area.Radius });
            Assert.Equal(new[] { 4.0, 5.0, 6.0, 7.0 }, new[] { layout.RevivePoint.x, layout.RevivePoint.y, layout.InitPos.x, layout.InitPos.y });
            Assert.Equal(1.5f, layout.InitRotation);
            Assert.Equal(8, layout.GFXID);
            Assert.True(layout.BTransmit);
            Assert.Equal(2, layout.FinishConditionOfPeople);
            // The button takes the new layout name as its text while both buttons keep their
            // positions; m_bSaved turning false marks the edit as unsaved.
            Assert.Equal("第一关", ButtonOf(editor, 0).Text);
            Assert.Equal(new Point(20, 50), ButtonOf(editor, 0).Location);
            Assert.Equal(new Point(300, 200), ButtonOf(editor, 1).Location);
            Assert.False(editor.m_bSaved);
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void EntrancesAndExitsAreAddedAndRemovedThroughAreaDlg()
    {
        var editor = Open();
        try
        {
            int entrancesShown = -1;
            // Returns a handler that fills the AreaDlg that each passage insert opens, with the
            // curve ID and linked layout typed as text.
            Action<Form> area(string curve, string linked) => f =>
            {
                var d = (AreaDlg)f;
                d.text_CurveID.Text = curve;
                d.text_LinkedLayout.Text = linked;
                Ui.Click(d, "确定");
            };
            Menu(editor, editor.参数设置ToolStripMenuItem,
                f =>
                {
                    // Each button opens its own dialog, which is finished before the next click:
                    // 入口 the entrance list, 出口 the exit list, and each insert inside them an
                    // AreaDlg, so the handlers below follow that nesting.
                    Ui.Click(f, "入口");
                    Ui.Click(f, "出口");
                    Ui.Click(f, "确定");
                },
                f =>
                {
                    var d = (LayoutEnterDlg)f;
                    // Insert opens the AreaDlg answered by area("7", "0"); the count is read while
                    // that entrance exists, and the delete then leaves the layout with none.
                    Ui.Click(d, "插入");
                    entrancesShown = d.box_Enter.Items.Count;
                    d.box_Enter.SelectedIndex = 0;
                    Ui.Click(d, "删除");
                    Ui.Click(d, "完成");
                },
                area("7", "0"),
                f =>
                {
                    var d = (LayoutEnterDlg)f;
                    // Traced: the two inserts give passages 1 (curve 9) and 2 (curve 10), deleting
                    // index 0 drops passage 1, and the third insert (curve 11) gets ID 3.
                    Ui.Click(d, "插入");
                    Ui.Click(d, "插入");
                    d.box_Enter.SelectedIndex = 0;
                    Ui.Click(d, "删除");
                    Ui.Click(d, "插入");
                    Ui.Click(d, "完成");
                },
                area("9", "1"), area("10", "1"), area("11", "1"));
            Layout layout = editor.m_CurrentEctype.m_Layouts[0];
            Assert.Equal(1, entrancesShown);
            Assert.Empty(layout.m_Enters);
            // A passage added after a deletion takes a new ID, not one still in use.
            Assert.Equal(new[] { 2, 10, 1, 3, 11, 1 }, layout.m_Exits.SelectMany(exit => new[] { exit.PassageID, exit.CurveID, exit.LinkedLayout }));
        }
        finally
        {
            Close(editor);
        }
    }

    /// <summary>
    /// Each kind is picked by the text the user reads in the combo, so a combo item that does not
    /// sit at its CompleteConditionType's index opens the wrong dialog or an empty form.
    /// </summary>
    [Fact]
    public void CompletionConditionsOfEveryKindAreAddedByTheirComboText()
    {
        var editor = Open();
        try
        {
            // Selects the kind by its displayed text rather than by index, so the test follows the
            // combo's wording; each add opens that kind's own form.
            Action<Form> pick(string text) => f =>
            {
                var d = (CompleteConditionDlg)f;
                d.combo_ConditionType.SelectedIndex = d.combo_ConditionType.Items.IndexOf(text);
                Ui.Click(d, "添加条件");
            };
            // A wrong (empty) form is closed, so the test fails on the conditions rather than hangs.
            Action<Form> fill(params string[] values) => f =>
            {
                // Text boxes are taken top to bottom and paired with the values; Zip stops at the
                // shorter list, so extra boxes keep their text and extra values are dropped.
                foreach (var box in Ui.Controls(f).OfType<TextBox>().OrderBy(t => t.Top).Zip(values, (b, v) => new { b, v }))
                {
                    box.b.Text = box.v;
                }
                foreach (ComboBox c in Ui.Controls(f).OfType<ComboBox>())
                {
                    // Every combo goes to its first item, which on the damage form is the ">"
                    // operator read back below.
                    c.SelectedIndex = 0;
                }
                Button ok = Ui.Controls(f).OfType<Button>().FirstOrDefault(b => b.Text == "确定");
                // Falls back to Close when the form has no 确定 button, which is how a wrong form
                // shows up.
                if (ok != null) ok.PerformClick(); else f.Close();
            };
            // Text that is not a number is refused with a message (answered by the next handler).
            Action<Form> refusedThenFilled(string[] bad, params string[] values) => f => { fill(bad)(f); fill(values)(f); };
            Menu(editor, editor.参数设置ToolStripMenuItem,
                f => { Ui.Click(f, "完成条件"); Ui.Click(f, "取消"); },
                f =>
                {
                    // The four picks open four forms, which the handlers after this one answer in
                    // turn.
                    foreach (string text in new[] { "*血量伤害", "存活时间", "特定开关开启", "满足变量" })
                    {
                        pick(text)(f);
                    }
                    Ui.Click(f, "完成");
                },
                refusedThenFilled(new[] { "5", "x" }, "5", "100"), Ui.Answer("OK"), refusedThenFilled(new[] { "" }, "30"), Ui.Answer("OK"), fill("12"), fill("hp", "3"));
            CompleteConditions[] conditions = editor.m_CurrentEctype.m_Layouts[0].CompleteConditions;
            Assert.Equal(new[] { typeof(DamageValue), typeof(SurviveTime), typeof(SpecialSwitch), typeof(Variator) }, conditions.Select(c => c.GetType()));
            var damage = (DamageValue)conditions[0];
            // ID and value come back as 5 and 100.0 from the retyped text; the operator comes from
            // the combo's first item.
            Assert.Equal(new object[] { 5, ">", 100.0 }, new object[] { damage.ID, damage.Operator, damage.Value });
            Assert.Equal(30, ((SurviveTime)conditions[1]).Time);
            Assert.Equal(12, ((SpecialSwitch)conditions[2]).ControllerID);
            Assert.Equal("hp", ((Variator)conditions[3]).ValueID);
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void ScriptSettingEditsGroupsAndExecuteObjects()
    {
        var editor = Open();
        try
        {
            string rows = null, info = null;
            Menu(editor, editor.脚本设置ToolStripMenuItem,
                f =>
                {
                    var d = (SetScriptDlg)f;
                    // Checked adds a group marked parallel and unchecked one that is not; the
                    // delete then leaves only the first group, as the BConditionType assert shows.
                    d.check_ConditionType.Checked = true;
                    Ui.Click(d, "添加组");
                    d.check_ConditionType.Checked = false;
                    Ui.Click(d, "添加组");
                    Ui.Click(d, "删除组");
                    // The execute object is added under the selected group node, and editing it
                    // opens EditExecuteObjectDlg, answered by the second handler.
                    d.treeView_Groups.SelectedNode = d.treeView_Groups.Nodes[0];
                    Ui.Click(d, "添加执行对象");
                    Ui.Click(d, "编辑执行对象");
                    // Each row reads the group text, '>', then its children's texts, so one group
                    // with one execute object gives "执行组1 (并行)>1个条件 0个事件".
                    rows = string.Join("|", d.treeView_Groups.Nodes.Cast<TreeNode>().Select(n => n.Text + ">" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text))));
                    info = d.text_Info.Text;
                    Ui.Click(d, "完成");
                },
                f =>
                {
                    var d = (EditExecuteObjectDlg)f;
                    // The combo index is the enum value cast to int, so this test needs the items
                    // to sit in ExeConditionsType order.
                    d.combo_ConditionType.SelectedIndex = (int)ExeConditionsType.LAYOUTCOMPLETEDEXECUTION;
                    Ui.Click(d, "添加执行条件");
                    Ui.Click(d, "完成");
                });
            Layout layout = editor.m_CurrentEctype.m_Layouts[0];
            ExecuteObjectGroup group = Assert.Single(layout.m_ExecuteObjectGroups);
            Assert.True(group.BConditionType);
            ExecuteObject eo = Assert.Single(group.ExecuteObjects);
            var condition = Assert.IsType<LayoutCompletedExecution>(Assert.Single(eo.Conditions));
            // The added condition takes the ID of the layout being edited, here 0, which the info
            // text also shows as layout_id = 0.
            Assert.Equal(layout.LayoutID, condition.Id);
            Assert.Equal("执行组1 (并行)>1个条件 0个事件", rows);
            Assert.Contains("layout_id = 0", info);
        }
        finally
        {
            Close(editor);
        }
    }

    [Fact]
    public void LayoutCompletedConditionSurvivesSave()
    {
        string ws = Ui.Folder();
        var ectype = new Ectype { Name = "d", FilePath = "d" };
        var eo = new ExecuteObject();
        // The condition points at layout 1 and sits in layout 1's own group; the check is that the
        // loaded condition keeps its concrete type and ID after the XML round trip.
        eo.AddCondition(ExeCondition.Create(ExeConditionsType.LAYOUTCOMPLETEDEXECUTION, new object[] { 1 }));
        var group = new ExecuteObjectGroup();
        group.AddExecuteObject(eo);
        ectype.m_Layouts[1].AddExecuteObjectGroup(group);
        string file = Path.Combine(ws, "d.xml");
        EctypeManager.SaveToFile(file, ectype);
        var loaded = (Ectype)EctypeManager.LoadFromXml(file, typeof(Ectype));
        ExeCondition condition = loaded.m_Layouts[1].m_ExecuteObjectGroups[0].ExecuteObjects[0].Conditions[0];
        Assert.Equal(1, Assert.IsType<LayoutCompletedExecution>(condition).Id);
    }
}
