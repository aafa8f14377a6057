/*
 * Add and Edit cast the opened dialog to its class, let the test fill it, and click 确定. Edit
 * always targets row 0, since each test keeps a single event. The tests alternate between the
 * trigger editor, whose events stay non-global, and the layout editor, whose events are global.
 * They check list-building dialogs, parsed numbers and row texts. The HP-check test needs
 * LuaManager's operator tables and manages them itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
using MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs;
using Xunit;

/// <summary>
/// Each event dialog is opened as a user opens it: from a trigger's EditExecuteObjectDlg (isGlobal
/// false) or a layout's CompleteConditionDlg (isGlobal true), by 添加 and then by 编辑.
/// </summary>
[Collection("UI")]
public class EventDialogsCTests
{
    static void Add<T>(Form parent, EventType type, Action<T> fill) where T : Form
    {
        // The fill runs on the concrete dialog before OK, so it can also assert on prefilled
        // fields.
        Ui.AddEvent(parent, type, f => { fill((T)f); Ui.Click(f, "确定"); });
    }

    static void Edit<T>(Form parent, Action<T> fill) where T : Form
    {
        Ui.EditEvent(parent, 0, f => { fill((T)f); Ui.Click(f, "确定"); });
    }

    [Fact]
    public void AlterGuideAddsAndEditsGuideWithParamRows()
    {
        var eo = new ExecuteObject();
        var p = Ui.Trigger(eo);
        Add<DlgAlterGuide>(p, EventType.ALTERGUIDE, d =>
        {
            d.text_Content.Text = "找村长";
            // Adds three params; removing index 1 then drops b.
            foreach (var s in new[] { "a", "b", "c" }) { d.text_Param.Text = s; d.button_Add.PerformClick(); }
            d.listBox_Params.SelectedIndex = 1;
            d.button_Remove.PerformClick();
            d.checkBox_FindPath.Checked = true;
            d.text_X.Text = "1"; d.text_Y.Text = "2";
        });
        var ag = (AlterGuide)eo.m_Events.Single();
        Assert.False(ag.Global);
        Assert.Equal(new[] { "a", "c" }, ag.Params);
        // The row counts the params rather than listing them; the target is the typed X and Y.
        Assert.Equal("改变指引文字\tcounts=找村长,2 params,findPath?True,target={x=1,y=2}", Ui.EventRows(p)[0].Text);
        Edit<DlgAlterGuide>(p, d =>
        {
            // The edit dialog lists the saved params.
            Assert.Equal(new object[] { "a", "c" }, d.listBox_Params.Items.Cast<object>());
            d.text_Content.Text = "回城";
            d.listBox_Params.SelectedIndex = 0;
            d.button_Remove.PerformClick();
            // Removing a and adding d leaves c, then d.
            d.text_Param.Text = "d"; d.button_Add.PerformClick();
            d.checkBox_FindPath.Checked = false;
            d.text_X.Text = "3";
        });
        Assert.Same(ag, eo.m_Events.Single());
        Assert.Equal(new[] { "c", "d" }, ag.Params);
        // Y is not retyped and keeps 2.
        Assert.Equal("改变指引文字\tcounts=回城,2 params,findPath?False,target={x=3,y=2}", Ui.EventRows(p)[0].Text);
        p.Close();
    }

    [Fact]
    public void PathFindingAddsAndEditsContentAndCurve()
    {
        var events = new List<ExeEvents>();
        var p = Ui.LayoutEvents(events);
        Add<DlgPathFinding>(p, EventType.PATHFINDING, d => { d.text_Content.Text = "跟我来"; d.text_CurveID.Text = "7"; });
        var pf = (PathFinding)events.Single();
        Assert.True(pf.Global);
        // The curve box's text is stored as the int 7.
        Assert.Equal(7, pf.Curveid);
        // The content comes back prefilled and is kept while only the curve changes.
        Edit<DlgPathFinding>(p, d => { Assert.Equal("跟我来", d.text_Content.Text); d.text_CurveID.Text = "8"; });
        Assert.Equal("跟我来", pf.Content);
        Assert.Equal("寻路\ttarget curveid:8 , content=跟我来", Ui.EventRows(p)[0].Text);
        p.Close();
    }

    [Fact]
    public void HPCheckGivesOnlyOperatorsTheXmlExportKnows()
    {
        // LuaManager.Init runs in the main window's constructor and throws when run twice.
        bool fill = LuaManager.itoop.Count == 0;
        // The tables are filled only when empty, and cleared in finally only if this test filled
        // them, so they are left as they were found.
        if (fill) LuaManager.Init();
        try
        {
            var eo = new ExecuteObject();
            var p = Ui.Trigger(eo);
            Add<HPCheckDlg>(p, EventType.HPCHECK, d =>
            {
                // The operator combo starts at index 0 and accepts only its listed items.
                Assert.Equal(0, d.combo_op.SelectedIndex);
                Assert.Equal(ComboBoxStyle.DropDownList, d.combo_op.DropDownStyle);
                d.text_ID.Text = "1001"; d.text_Percent.Text = "50";
                d.checkBox_SlowMotion.Checked = true; d.text_MotionID.Text = "cam1";
            });
            var hc = (HPCheck)eo.m_Events.Single();
            // Index 0 is stored as >.
            Assert.Equal(">", hc.Op);
            Assert.True(hc.BSlowMotion);
            Assert.Equal("cam1", hc.SSlowMotionID);
            Edit<HPCheckDlg>(p, d =>
            {
                // The stored > opens as index 0.
                Assert.Equal(0, d.combo_op.SelectedIndex);
                // Index 3 becomes >=, as the row text shows.
                d.combo_op.SelectedIndex = 3;
                d.text_Percent.Text = "20";
                d.checkBox_AutoFight.Checked = true;
            });
            Assert.True(hc.BAutoFight);
            Assert.Equal("血量检测\tid=1001,op=>=,percent=20", Ui.EventRows(p)[0].Text);
            var xml = new StringWriter();
            hc.Write(xml);
            // The XML names the operator instead of writing >=.
            Assert.Contains("<op>GREATER_OR_EQUAL</op>", xml.ToString());
            p.Close();
        }
        finally
        {
            if (fill) { LuaManager.op_mapping.Clear(); LuaManager.itoop.Clear(); LuaManager.optoi.Clear(); }
        }
    }

    [Fact]
    public void TransmitAddsAndEditsPositionAndRotation()
    {
        var events = new List<ExeEvents>();
        var p = Ui.LayoutEvents(events);
        Add<DlgTransmit>(p, EventType.TRANSMIT, d => { d.text_X.Text = "10"; d.text_Y.Text = "20"; d.text_Rotation.Text = "90"; });
        var t = (Transmit)events.Single();
        Assert.True(t.Global);
        Edit<DlgTransmit>(p, d => { Assert.Equal("10", d.text_X.Text); d.text_Y.Text = "25"; });
        // Only Y is retyped; X came back prefilled as 10.
        Assert.Equal(25, t.Position.y);
        Assert.Equal("传送\tposition={x=10,y=25},rotation = 90", Ui.EventRows(p)[0].Text);
        p.Close();
    }

    [Fact]
    public void AddDescriptionAddsAndEditsContent()
    {
        var eo = new ExecuteObject();
        var p = Ui.Trigger(eo);
        Add<DlgAddDescription>(p, EventType.ADDDESCRIPTION, d => d.text_Content.Text = "第一段");
        Edit<DlgAddDescription>(p, d => { Assert.Equal("第一段", d.text_Content.Text); d.text_Content.Text = "第二段"; });
        Assert.Equal("第二段", ((AddDescription)eo.m_Events.Single()).Content);
        Assert.Equal("添加描述\tcontent:第二段", Ui.EventRows(p)[0].Text);
        p.Close();
    }

    [Fact]
    public void SpecialEffectsAddsAndEditsOpenFlagAndPath()
    {
        var events = new List<ExeEvents>();
        var p = Ui.LayoutEvents(events);
        // The SpecialEffects dialog yields a SpecialEffect event, which is open and global.
        Add<SpecialEffects>(p, EventType.SPECIALEFFECT, d => { d.checkBox_Open.Checked = true; d.text_Path.Text = "fx/a"; });
        var se = (SpecialEffect)events.Single();
        Assert.True(se.BIsOpen && se.Global);
        // The open flag comes back ticked and is then cleared.
        Edit<SpecialEffects>(p, d => { Assert.True(d.checkBox_Open.Checked); d.checkBox_Open.Checked = false; d.text_Path.Text = "fx/b"; });
        Assert.Equal("副本特效\tpath=fx/b,isopen=False", Ui.EventRows(p)[0].Text);
        p.Close();
    }

    [Fact]
    public void ProfessionCGAddsAndEditsRows()
    {
        var eo = new ExecuteObject();
        var p = Ui.Trigger(eo);
        Action<DlgProfessionCG, string, string> add = (d, id, name) =>
        {
            d.text_ProfessionID.Text = id; d.text_CGName.Text = name; d.button_Add.PerformClick();
        };
        Add<DlgProfessionCG>(p, EventType.PROFESSIONCG, d =>
        {
            add(d, "1", "war"); add(d, "2", "mage"); add(d, "3", "x");
            // Removing index 2 drops profession 3, so the row shows 1 and 2.
            d.listBox_CG.SelectedIndex = 2;
            d.button_Remove.PerformClick();
        });
        var pc = (ProfessionCG)eo.m_Events.Single();
        Assert.Equal("职业CG\tid=1,name=war\nid=2,name=mage\n", Ui.EventRows(p)[0].Text);
        Edit<DlgProfessionCG>(p, d =>
        {
            d.listBox_CG.SelectedIndex = 0;
            // Removing index 0 and then adding 4 leaves 2 and 4, in that order.
            d.button_Remove.PerformClick();
            add(d, "4", "thief");
        });
        Assert.Equal(new[] { 2, 4 }, pc.m_ListProCG.Select(m => m.ProfessionID));
        Assert.Equal("职业CG\tid=2,name=mage\nid=4,name=thief\n", Ui.EventRows(p)[0].Text);
        p.Close();
    }
}
