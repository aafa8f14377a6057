/*
 * Each test opens event dialogs from a parent editor, records what each dialog shows, types values
 * in tab order and presses OK. It then compares the recorded texts, the parent's row texts and the
 * event objects. Parent picks the editor and hands back the list it edits, Open wraps the add or
 * edit path, and Fill reads and types. Every Add or Edit therefore returns the dialog's contents
 * as they stood before typing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
using Xunit;

/// <summary>
/// The event dialogs from DlgSingleValue to DlgIDValuePosition as a user reaches them: the type is
/// picked in the parent's event combo and added, then the row is edited through the parent's 编辑
/// menu item. The parent is an execute object's EditExecuteObjectDlg (not global) or a layout's
/// CompleteConditionDlg (global); neither reads its own parent on these paths.
/// </summary>
[Collection("UI")]
public class EventDialogsATests
{
    /// <summary>
    /// Hands back, through events, the very list the tests later cast and check: a fresh list for
    /// the layout editor, or the execute object's m_Events for the trigger editor.
    /// </summary>
    static Form Parent(bool global, out List<ExeEvents> events)
    {
        Form p;
        if (global)
        {
            events = new List<ExeEvents>();
            p = Ui.LayoutEvents(events);
        }
        else
        {
            var eo = new ExecuteObject();
            events = eo.m_Events;
            p = Ui.Trigger(eo);
        }
        // Lets queued window messages run before the test starts driving the parent.
        Application.DoEvents();
        return p;
    }

    /// <summary>
    /// Returns what the dialog shows (title, then labels and inputs in tab order), types the
    /// values into its inputs in tab order (text, check, combo index) and clicks OK.
    /// </summary>
    static string Fill(Form f, object[] values)
    {
        // Tab order decides both the order texts are joined in and which input each value goes to.
        var controls = Ui.Controls(f).OrderBy(c => c.TabIndex).ToList();
        // Buttons are dropped, a check box shows True or False and a combo shows its index. An
        // empty one-box dialog titled 延迟 reads "延迟:延迟时间|"; once 1.5 is stored, it reads
        // "延迟:延迟时间|1.5".
        string shown = f.Text + ":" + string.Join("|", controls.Select(c => c is CheckBox ? ((CheckBox)c).Checked.ToString()
            : c is ComboBox ? ((ComboBox)c).SelectedIndex.ToString() : c is Button ? null : c.Text).Where(s => s != null));
        // Labels are left out here, so values[i] goes to the i-th text, check or combo box.
        var inputs = controls.Where(c => c is TextBox || c is CheckBox || c is ComboBox).ToList();
        for (int i = 0; i < values.Length; i++)
        {
            // The value's type picks the cast: bool to a check box, int to a combo index, string
            // to text. A value whose type doesn't match the control at that position throws an
            // InvalidCastException.
            if (values[i] is bool) ((CheckBox)inputs[i]).Checked = (bool)values[i];
            else if (values[i] is int) ((ComboBox)inputs[i]).SelectedIndex = (int)values[i];
            else inputs[i].Text = (string)values[i];
        }
        Ui.Click(f, "确定");
        // Captured before typing, so an edit returns what the dialog was prefilled with.
        return shown;
    }

    /// <summary>
    /// A throw from OK would leave the dialog open and the opening click waiting: the dialog is
    /// closed and the throw handed on.
    /// </summary>
    static string Open(Action<Action<Form>> open, object[] values)
    {
        string shown = null;
        Exception thrown = null;
        open(f =>
        {
            try { shown = Fill(f, values); }
            catch (Exception e) { thrown = e; f.Close(); }
        });
        if (thrown != null) throw thrown;
        return shown;
    }

    static string Add(Form p, EventType type, params object[] values)
    {
        return Open(handler => Ui.AddEvent(p, type, handler), values);
    }

    static string Edit(Form p, int row, params object[] values)
    {
        return Open(handler => Ui.EditEvent(p, row, handler), values);
    }

    /// <summary>
    /// The texts of the parent's event rows in display order: the type name, a tab, then the
    /// event's fields.
    /// </summary>
    static string[] Rows(Form p)
    {
        return Ui.EventRows(p).Cast<TreeNode>().Select(n => n.Text).ToArray();
    }

    [Fact]
    public void DlgSingleValueAddsAndEditsADelayAndAnExitOpen()
    {
        List<ExeEvents> events;
        Form p = Parent(true, out events);
        try
        {
            // The trailing | is the text box, still empty when it is read.
            Assert.Equal("延迟:延迟时间|", Add(p, EventType.DELAY, "1.5"));
            Assert.Equal("开启出口:出口ID|", Add(p, EventType.EXITOPEN, "3"));
            Assert.Equal(new[] { "延迟\tdelayTime = 1.5", "开启出口\tExitIDID=3" }, Rows(p));
            Assert.Equal("延迟:延迟时间|1.5", Edit(p, 0, "2.5"));
            Assert.Equal("开启出口:出口ID|3", Edit(p, 1, "4"));
            Assert.Equal(new[] { "延迟\tdelayTime = 2.5", "开启出口\tExitIDID=4" }, Rows(p));
            // The edits change values in place: the list still holds two events, with the Delay
            // first.
            var exit = (Exit)events[1];
            Assert.Equal(2.5, ((Delay)events[0]).Time);
            // An event made from the layout editor is Global, and the exit dialog stores an open
            // exit.
            Assert.True(exit.Global && exit.BIsOpen && exit.ID == 4);
        }
        finally
        {
            p.Close();
        }
    }

    [Fact]
    public void DlgIDValueAddsAndEditsAnAlertRangeAndAOnceTimer()
    {
        List<ExeEvents> events;
        Form p = Parent(false, out events);
        try
        {
            // Two labels, each followed by an empty box, give the "||" between them.
            Assert.Equal("改变警戒范围:怪物ID||警戒范围|", Add(p, EventType.ALERTRANGE, "5", "2.5"));
            Assert.Equal("单次计时器:计时器ID||持续时间|", Add(p, EventType.ONCETIMER, "1", "10"));
            Assert.Equal("改变警戒范围:怪物ID|5|警戒范围|2.5", Edit(p, 0, "6", "3.5"));
            Assert.Equal("单次计时器:计时器ID|1|持续时间|10", Edit(p, 1, "2", "20"));
            Assert.Equal(new[] { "改变警戒范围\tid = 6,range = 3.5", "单次计时器\tid=2,duration=20" }, Rows(p));
            var range = (AlertRange)events[0];
            var timer = (OnceTimer)events[1];
            // Made from the trigger editor, so Global stays false.
            Assert.True(range.ID == 6 && range.Range == 3.5 && !range.Global);
            Assert.True(timer.ID == 2 && timer.LastTime == 20);
        }
        finally
        {
            p.Close();
        }
    }

    [Fact]
    public void DlgPlayCGAddsAndEditsAPlayCG()
    {
        List<ExeEvents> events;
        Form p = Parent(true, out events);
        try
        {
            Add(p, EventType.PLAYCG, "cg01", true);
            // True is the check box ticked at add time, read back before it is cleared.
            Assert.Equal("播放CG:CG名字|cg01|True", Edit(p, 0, "cg02", false));
            var cg = (PlayCG)events.Single();
            Assert.True(cg.CGID == "cg02" && !cg.BCanSkip && cg.Global);
            Assert.Equal(new[] { "播放CG\tCG_NAME=cg02,CanSkip=False" }, Rows(p));
        }
        finally
        {
            p.Close();
        }
    }

    [Fact]
    public void DlgCharacterActionAddsAndEditsACharacterAction()
    {
        List<ExeEvents> events;
        Form p = Parent(false, out events);
        try
        {
            Add(p, EventType.ACTION, "7", "run", 1, 1);
            // Index 1 of the fourth input shows as NPC, and index 1 of the third input shows as
            // circulate.
            Assert.Equal(new[] { "角色动作\tActionType=NPC, CharacterID=7,ActionID=run,playType=circulate" }, Rows(p));
            Assert.Equal("角色动作:目标ID|7|目标动作|run|播放方式|1|人物类型|1", Edit(p, 0, "8", "jump", 0, 2));
            var action = (CharacterAction)events.Single();
            // Play-mode index 0 is expected as PlayType 1 and is shown as once; character-type
            // index 2 is stored as 2.
            Assert.True(action.ID == 8 && action.Action == "jump" && action.PlayType == 1 && action.ActorType == 2);
            Assert.Equal(new[] { "角色动作\tActionType=怪物, CharacterID=8,ActionID=jump,playType=once" }, Rows(p));
        }
        finally
        {
            p.Close();
        }
    }

    [Fact]
    public void DlgEnviromentOperateAddsAndEditsAnEnviromentOperate()
    {
        List<ExeEvents> events;
        Form p = Parent(true, out events);
        try
        {
            Add(p, EventType.ENVIROMENTOPERATE, "hp", "+", "1");
            // The dialog's title differs from the row's type name, and the value stays the string
            // "2".
            Assert.Equal("变量赋值:环境变量|hp|运算符|+|数值|1", Edit(p, 0, "mp", "-", "2"));
            var op = (EnviromentOperate)events.Single();
            Assert.True(op.VarName == "mp" && op.Operation == "-" && op.VarValue == "2");
            Assert.Equal(new[] { "环境变量操作\tVariable=mp,op=-,value=2" }, Rows(p));
        }
        finally
        {
            p.Close();
        }
    }

    [Fact]
    public void DlgSetEnviromentAddsAndEditsASetEnviroment()
    {
        List<ExeEvents> events;
        Form p = Parent(false, out events);
        try
        {
            Add(p, EventType.SETENVVARIABLE, "door", "0");
            Assert.Equal("设置环境变量:环境变量|door|数值|0", Edit(p, 0, "gate", "1"));
            var set = (SetEnviroment)events.Single();
            Assert.True(set.VarName == "gate" && set.VarValue == "1");
            Assert.Equal(new[] { "设置环境变量\tVariable=gate,Value=1" }, Rows(p));
        }
        finally
        {
            p.Close();
        }
    }

    [Fact]
    public void DlgIDValuePositionAddsAndEditsAPlaySkillAndACallMineral()
    {
        List<ExeEvents> events;
        Form p = Parent(true, out events);
        try
        {
            Assert.Equal("使用技能:角色ID||技能ID||位置X||位置Y|", Add(p, EventType.PLAYSKILL, "1", "2", "3.5", "4"));
            Assert.Equal("召唤矿物:矿物ID||持续时间||位置X||位置Y|", Add(p, EventType.CALLMINERALS, "5", "6", "7", "8"));
            // The 3.5 typed at add time comes back as 3.5 in the prefill.
            Assert.Equal("使用技能:角色ID|1|技能ID|2|位置X|3.5|位置Y|4", Edit(p, 0, "11", "12", "13", "14.5"));
            Assert.Equal("召唤矿物:矿物ID|5|持续时间|6|位置X|7|位置Y|8", Edit(p, 1, "15", "16", "17", "18"));
            Assert.Equal(new[] { "使用技能\tCharacterID=11,SkillID=12,Position={x=13,y=14.5}",
                "召唤矿物\tMineralID=15,duration=16,position={x=17,y=18}" }, Rows(p));
            var mineral = (CallMineral)events[1];
            // Time holds the typed duration 16, and ID and position hold the typed numbers.
            Assert.True(mineral.ID == 15 && mineral.Time == 16 && mineral.Position.x == 17 && mineral.Global);
        }
        finally
        {
            p.Close();
        }
    }
}
