using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
using MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs;
using Xunit;

/// <summary>Editing an existing event changes that event and adds none.</summary>
[Collection("UI")]
public class EventEditTests
{
    [Fact]
    public void EditingAFollowUpMoveChangesThatMove()
    {
        var move = ExeEvents.Create(EventType.MOVE, true, new object[] { 2, 9, new Rotation(0, 90, 0) });
        var events = new List<ExeEvents> { move };
        var parent = Ui.LayoutEvents(events);
        try
        {
            string prefill = null;
            Ui.EditEvent(parent, 0, f => { var d = (Dlg11)f; prefill = d.text_PathID.Text; d.text_PathID.Text = "8"; d.button_commit.PerformClick(); });
            Assert.Equal("9", prefill);
            Assert.Same(move, Assert.Single(events));
            Assert.Equal(8, ((Move)move).PathID);
        }
        finally { parent.Close(); }
    }

    [Fact]
    public void DoubleClickingAnAlterGuideChangesThatEvent()
    {
        var eo = new ExecuteObject();
        var guide = ExeEvents.Create(EventType.ALTERGUIDE, false, new object[] { "找村长", new List<string> { "a" }, false, new Vector2(1, 2) });
        eo.AddEvent(guide);
        var parent = Ui.Trigger(eo);
        try
        {
            TreeNode row = Ui.EventRows(parent)[0];
            row.TreeView.SelectedNode = row;
            string prefill = null;
            Ui.Run(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(row.TreeView, new object[] { EventArgs.Empty }),
                f => { var d = (DlgAlterGuide)f; prefill = d.text_Content.Text; d.text_Content.Text = "回城"; d.button_commit.PerformClick(); });
            Assert.Equal("找村长", prefill);
            Assert.Same(guide, Assert.Single(eo.m_Events));
            Assert.Equal("回城", ((AlterGuide)guide).Content);
        }
        finally { parent.Close(); }
    }
}
