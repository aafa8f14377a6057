/*
 * Each test opens one event dialog from a trigger editor or a layout editor, fills its boxes and
 * commits. It then opens the same row for editing, records the prefilled text, changes some fields
 * and commits again. The asserts compare the event's Global flag with the editor used and the
 * retyped fields with those left alone, then check the row text the parent shows. The kill-monster
 * and mineral dialogs also build a mission list with their add and remove buttons before
 * committing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
using MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs;
using Xunit;

/// <summary>
/// DlgCallMonster, DlgCallSpecialEffect, DlgCharacterDialog, DlgMonsterMove, DlgKillMonster and
/// DlgCollectMineral opened through the 添加事件 and 编辑 paths of the trigger editor (isGlobal false)
/// and of the completion-condition editor (isGlobal true).
/// </summary>
[Collection("UI")]
public class EventDialogsBTests
{
    private static void Set(TextBox box, string text)
    {
        box.Text = text;
    }

    [Fact]
    public void DlgCallMonsterIsAddedAndEditedInTheTriggerEditor()
    {
        var eo = new ExecuteObject();
        var parent = Ui.Trigger(eo);
        string prefill = null;
        try
        {
            // The commit button's PerformClick runs the dialog's own commit handler.
            Ui.AddEvent(parent, EventType.CALLMONSTERS, f => { var d = (DlgCallMonster)f; Set(d.text_ID, "5"); Set(d.text_X, "1"); Set(d.text_Y, "2"); d.button_commit.PerformClick(); });
            // The prefill joins ID, X and Y; Y is not retyped.
            Ui.EditEvent(parent, 0, f => { var d = (DlgCallMonster)f; prefill = d.text_ID.Text + d.text_X.Text + d.text_Y.Text; Set(d.text_ID, "6"); Set(d.text_X, "3"); d.button_commit.PerformClick(); });
            var ev = Assert.IsType<CallMonster>(Assert.Single(eo.m_Events));
            // 5, 1 and 2 from the add, joined.
            Assert.Equal("512", prefill);
            Assert.False(ev.Global);
            // The array is double, so ID, x and y compare as 6, 3 and 2, with y kept from the add.
            Assert.Equal(new[] { 6.0, 3, 2 }, new[] { ev.ID, ev.Position.x, ev.Position.y });
            Assert.Equal("召唤怪物\tMonsterID=6,Position={x=3,y=2}", Ui.EventRows(parent)[0].Text);
        }
        finally { parent.Close(); }
    }

    [Fact]
    public void DlgCallSpecialEffectIsAddedAndEditedInTheLayoutConditions()
    {
        var events = new List<ExeEvents>();
        var parent = Ui.LayoutEvents(events);
        string prefill = null;
        try
        {
            Ui.AddEvent(parent, EventType.CALLSPECIALEFFECT, f => { var d = (DlgCallSpecialEffect)f; Set(d.text_ID, "3"); Set(d.text_Time, "10"); Set(d.text_X, "1"); Set(d.text_Y, "2"); Set(d.text_Z, "3"); d.button_commit.PerformClick(); });
            // Only the duration and Z are retyped.
            Ui.EditEvent(parent, 0, f => { var d = (DlgCallSpecialEffect)f; prefill = d.text_Time.Text + d.text_Z.Text; Set(d.text_Time, "11"); Set(d.text_Z, "4"); d.button_commit.PerformClick(); });
            var ev = Assert.IsType<CallSpecialEffect>(Assert.Single(events));
            // The duration 10 and Z 3 typed at add time.
            Assert.Equal("103", prefill);
            Assert.True(ev.Global);
            Assert.Equal(11, ev.Time);
            // ID, X and Y are kept from the add; the duration and Z come from the edit.
            Assert.Equal("召唤特效\tEffectID=3,duration=11,position={x=1,y=2,z=4}", Ui.EventRows(parent)[0].Text);
        }
        finally { parent.Close(); }
    }

    [Fact]
    public void DlgCharacterDialogIsAddedAndEditedInTheLayoutConditions()
    {
        var events = new List<ExeEvents>();
        var parent = Ui.LayoutEvents(events);
        string prefill = null;
        try
        {
            Ui.AddEvent(parent, EventType.DIALOG, f =>
            {
                var d = (DlgCharacterDialog)f;
                // The dialog type is typed as 0.
                Set(d.text_CharacterID, "7"); Set(d.text_Content, "hi"); Set(d.text_LastTime, "3"); Set(d.text_AudioID, "4"); Set(d.text_DialogType, "0");
                d.checkBox_Bubble.Checked = true; d.checkBox_IsStop.Checked = true; d.combo_SpeakerType.SelectedIndex = 2; d.combo_Side.SelectedIndex = 1;
                d.button_commit.PerformClick();
            });
            Ui.EditEvent(parent, 0, f =>
            {
                var d = (DlgCharacterDialog)f;
                // Records the content, the dialog type, both combo indexes and the bubble flag as
                // the edit dialog shows them.
                prefill = string.Join(",", d.text_Content.Text, d.text_DialogType.Text, d.combo_SpeakerType.SelectedIndex, d.combo_Side.SelectedIndex, d.checkBox_Bubble.Checked);
                Set(d.text_Content, "bye"); d.combo_SpeakerType.SelectedIndex = 1; d.checkBox_IsStop.Checked = false;
                d.button_commit.PerformClick();
            });
            var ev = Assert.IsType<Dialog>(Assert.Single(events));
            // The dialog type typed as 0 is expected back as 1, both here and in ev.DialogType.
            Assert.Equal("hi,1,2,1,True", prefill);
            Assert.True(ev.Global);
            Assert.Equal(new object[] { 7, "bye", true, 3, 4, 1, 1, false, 1 },
                new object[] { ev.CharacterID, ev.Content, ev.BBubble, ev.LastTime, ev.AudioID, ev.SpeakerType, ev.Side, ev.BIsStop, ev.DialogType });
            // SpeakerType 1 shows as NPC and Side 1 shows as right.
            Assert.Equal("角色对话\tSpeakerType=NPC,CharacterID=7,content=bye,bubble=True,duration=3,audioID=4, side=right,BIsStop =False", Ui.EventRows(parent)[0].Text);
        }
        finally { parent.Close(); }
    }

    [Fact]
    public void DlgMonsterMoveIsAddedAndEditedInTheTriggerEditor()
    {
        var eo = new ExecuteObject();
        var parent = Ui.Trigger(eo);
        string prefill = null;
        try
        {
            Ui.AddEvent(parent, EventType.MOVE, f => { var d = (DlgMonsterMove)f; Set(d.text_ID, "2"); Set(d.text_PathID, "9"); Set(d.text_X, "0"); Set(d.text_Y, "90"); Set(d.text_Z, "0"); d.button_commit.PerformClick(); });
            // Records the path and the Y rotation, then changes only the path.
            Ui.EditEvent(parent, 0, f => { var d = (DlgMonsterMove)f; prefill = d.text_PathID.Text + d.text_Y.Text; Set(d.text_PathID, "8"); d.button_commit.PerformClick(); });
            var ev = Assert.IsType<Move>(Assert.Single(eo.m_Events));
            // 9 and 90, joined.
            Assert.Equal("990", prefill);
            Assert.False(ev.Global);
            Assert.Equal(8, ev.PathID);
            Assert.Equal("移动\tMonsterID=2,pathID=8,Rotation={x=0,y=90,z=0}", Ui.EventRows(parent)[0].Text);
        }
        finally { parent.Close(); }
    }

    /// <summary>
    /// Fills one mission's boxes and presses add, which appends one row to the dialog's list.
    /// </summary>
    private static void Mission(DlgKillMonster d, string id, string env, string count)
    {
        Set(d.text_MonsterID, id); Set(d.text_Enviroment, env); Set(d.text_Count, count);
        d.button_add.PerformClick();
    }

    [Fact]
    public void DlgKillMonsterRowsAreAddedAndRemovedInTheLayoutConditions()
    {
        var events = new List<ExeEvents>();
        var parent = Ui.LayoutEvents(events);
        string prefill = null;
        try
        {
            Ui.AddEvent(parent, EventType.KILLMONSTER, f =>
            {
                var d = (DlgKillMonster)f;
                Mission(d, "11", "v", "2"); Mission(d, "12", "w", "3");
                // Removing index 0 drops monster 11, so only 12 remains.
                d.listBox.SelectedIndex = 0; d.button_remove.PerformClick();
                d.checkBox_SlowMotion.Checked = true; Set(d.text_SlowMotionID, "cam"); d.checkBox_AutoFight.Checked = true;
                d.button_commit.PerformClick();
            });
            var ev = Assert.IsType<KillMonster>(Assert.Single(events));
            // The count comes first, then one line per mission, each ending in a newline.
            Assert.Equal("杀怪\t1 missions:\nid = 12 ,enviroment = w ,count=3\n", Ui.EventRows(parent)[0].Text);
            Ui.EditEvent(parent, 0, f =>
            {
                var d = (DlgKillMonster)f;
                // An int added to a string gives a string, so 1 row, "cam" and True read
                // "1camTrue".
                prefill = d.listBox.Items.Count + d.text_SlowMotionID.Text + d.checkBox_AutoFight.Checked;
                Mission(d, "13", "x", "1");
                // Unticking slow motion is expected to leave its ID, so SSlowMotionID stays cam.
                d.checkBox_SlowMotion.Checked = false;
                d.button_commit.PerformClick();
            });
            Assert.Equal("1camTrue", prefill);
            // The edit changes the existing event and adds none.
            Assert.Same(ev, Assert.Single(events));
            Assert.True(ev.Global);
            // The kept 12 and the new 13, in that order.
            Assert.Equal(new[] { 12, 13 }, ev.missionKM.Select(m => m.Monsterid));
            Assert.False(ev.BSlowMotion);
            Assert.Equal("cam", ev.SSlowMotionID);
            Assert.StartsWith("杀怪\t2 missions:", Ui.EventRows(parent)[0].Text);
        }
        finally { parent.Close(); }
    }

    private static void Mineral(DlgCollectMineral d, string id, string env, string count)
    {
        Set(d.text_MineralID, id); Set(d.text_Enviroment, env); Set(d.text_Count, count);
        d.button_add.PerformClick();
    }

    [Fact]
    public void DlgCollectMineralRowsAreAddedAndRemovedInTheTriggerEditor()
    {
        var eo = new ExecuteObject();
        var parent = Ui.Trigger(eo);
        int shown = -1;
        try
        {
            Ui.AddEvent(parent, EventType.COLLECTMINERAL, f =>
            {
                var d = (DlgCollectMineral)f;
                Mineral(d, "21", "a", "4"); Mineral(d, "22", "b", "5");
                // Removing index 1 drops mineral 22.
                d.listBox.SelectedIndex = 1; d.button_remove.PerformClick();
                // This dialog commits with its finish button.
                d.button_finish.PerformClick();
            });
            var ev = Assert.IsType<CollectMineral>(Assert.Single(eo.m_Events));
            Assert.False(ev.Global);
            var m = Assert.Single(ev.missionCM);
            Assert.Equal(new object[] { 21, "a", 4 }, new object[] { m.MineralID, m.Enviroment, m.Count });
            Assert.Equal("采集矿物\t1 missions:\nid = 21 ,enviroment = a ,count=4\n", Ui.EventRows(parent)[0].Text);
            // Removes the only row, then closes the dialog without finishing.
            Ui.EditEvent(parent, 0, f => { var d = (DlgCollectMineral)f; shown = d.listBox.Items.Count; d.listBox.SelectedIndex = 0; d.button_remove.PerformClick(); d.Close(); });
            Assert.Equal(1, shown);
            // The removal is expected to reach the event even though the dialog was closed rather
            // than finished.
            Assert.Empty(ev.missionCM);
            Assert.Equal("采集矿物\t0 missions:\n", Ui.EventRows(parent)[0].Text);
        }
        finally { parent.Close(); }
    }
}
