/*
 * Drives the trigger editor's condition dialogs and checks the condition objects they leave in an
 * execute object. The first test adds three condition kinds through the editor's add button. Each
 * time it enters a non-number first, so the refusal appears and the dialog stays open for a second
 * try. The second test opens a variable-check dialog on an existing condition and submits it
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
using MMOEctypeEditor.ExecuteObjectDlgs.ConditionDlgs;
using Xunit;

/// <summary>An execute object's conditions, added and edited through their dialogs.</summary>
[Collection("UI")]
public class ConditionDialogsTests
{
    /// <summary>
    /// Each kind is added by picking it and filling its dialog. Text that is not a number is
    /// refused with a message and the dialog stays open for the right value.
    /// </summary>
    [Fact]
    public void TriggerConditionsAreAddedAndTextThatIsNotANumberIsRefused()
    {
        var eo = new ExecuteObject();
        var trigger = Ui.Trigger(eo);
        var texts = new List<string>();
        // Selects the kind by casting the enum to a combo index, so the combo's items must follow
        // the enum's order. It then clicks the add button, runs the handler on the dialog that
        // opens, answers OK to message boxes and keeps the texts Ui.Run returns.
        void add(ExeConditionsType type, Action<Form> handler)
        {
            trigger.combo_ConditionType.SelectedIndex = (int)type;
            texts.AddRange(Ui.Run(() => Ui.Click(trigger, "添加执行条件"), handler, Ui.Answer("OK")));
        }
        try
        {
            add(ExeConditionsType.TIMER, f =>
            {
                var d = (IDDlg)f;
                // The empty ID is refused first; the second click, with 4, is accepted.
                d.textBox1.Text = "";
                Ui.Click(d, "确定");
                d.textBox1.Text = "4";
                Ui.Click(d, "确定");
            });
            add(ExeConditionsType.HPPERCENT, f =>
            {
                var d = (VariableDlg)f;
                d.text_ID.Text = "1001";
                d.text_Value.Text = "半";
                // Index 1 of the operator combo is expected to be stored as "<", as the HPPercent
                // assert shows.
                d.combo_op.SelectedIndex = 1;
                Ui.Click(d, "提交");
                d.text_Value.Text = "50";
                Ui.Click(d, "提交");
            });
            add(ExeConditionsType.PLAYERMOVE, f =>
            {
                var d = (MoveDlg)f;
                d.X1.Text = "1";
                d.Y1.Text = "2";
                d.X2.Text = "3";
                d.Y2.Text = "-";
                Ui.Click(d, "确定");
                d.Y2.Text = "4";
                Ui.Click(d, "确定");
            });
            // Each add is expected to contribute two texts with the refusal message second, which
            // puts the refusals at indexes 1, 3 and 5.
            Assert.All(new[] { texts[1], texts[3], texts[5] }, t => Assert.Equal("提示:请输入数字！", t));
            Assert.Equal(4, Assert.IsType<ConditionTimer>(eo.Conditions[0]).ID);
            var hp = Assert.IsType<HPPercent>(eo.Conditions[1]);
            // Conditions keep the order they were added in; the ID text becomes the int 1001 and
            // the percent becomes the double 50.0.
            Assert.Equal(new object[] { 1001, "<", 50.0 }, new object[] { hp.MonsterID, hp.Operator, hp.Percent });
            var move = Assert.IsType<PlayerMove>(eo.Conditions[2]);
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, new[] { move.MinPoint.x, move.MinPoint.y, move.MaxPoint.x, move.MaxPoint.y });
        }
        finally { trigger.Close(); }
    }

    /// <summary>Editing a variable check shows its name, operator and value, so submitting keeps them.</summary>
    [Fact]
    public void EditingAVariableCheckKeepsWhatIsNotRetyped()
    {
        var check = (CheckVariator)ExeCondition.Create(ExeConditionsType.CHECKVARIABLE, new object[] { "寒冰", "<", "3" });
        var dlg = new VariableDlg();
        dlg.Init(null, ExeConditionsType.CHECKVARIABLE, check);
        // Submitted without retyping, so the name, operator and value the dialog was opened with
        // must be written back unchanged.
        Ui.Run(() => dlg.ShowDialog(), f => Ui.Click(f, "提交"));
        Assert.Equal(new[] { "寒冰", "<", "3" }, new[] { check.ID, check.Operator, check.Value });
    }
}
