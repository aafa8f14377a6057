/*
 * Edits events that already exist and checks that the same object changes while the list keeps its
 * count. Events are made with ExeEvents.Create and put in a layout editor's list or an execute
 * object. They are then edited through the 编辑 path, through a double-click raised on the tree, or
 * through the context menu opened by a right click raised by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MMOEctypeEditor.CompleteConditionDlgs;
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
        // The argument array gives monster 2, path 9 and a rotation, in that order.
        var move = ExeEvents.Create(EventType.MOVE, true, new object[] { 2, 9, new Rotation(0, 90, 0) });
        var events = new List<ExeEvents> { move };
        var parent = Ui.LayoutEvents(events);
        try
        {
            string prefill = null;
            // The dialog opens prefilled with path 9, and only the path is retyped.
            Ui.EditEvent(parent, 0, f => { var d = (DlgMonsterMove)f; prefill = d.text_PathID.Text; d.text_PathID.Text = "8"; d.button_commit.PerformClick(); });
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
        // Added before the editor opens, so it is listed as row 0.
        eo.AddEvent(guide);
        var parent = Ui.Trigger(eo);
        try
        {
            TreeNode row = Ui.EventRows(parent)[0];
            // The double-click is expected to act on the selected row.
            row.TreeView.SelectedNode = row;
            string prefill = null;
            // OnDoubleClick is protected on Control, so it is invoked by reflection to raise the
            // tree's double-click as a user's would.
            Ui.Run(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(row.TreeView, new object[] { EventArgs.Empty }),
                f => { var d = (DlgAlterGuide)f; prefill = d.text_Content.Text; d.text_Content.Text = "回城"; d.button_commit.PerformClick(); });
            Assert.Equal("找村长", prefill);
            Assert.Same(guide, Assert.Single(eo.m_Events));
            Assert.Equal("回城", ((AlterGuide)guide).Content);
        }
        finally { parent.Close(); }
    }

    /// <summary>A right click on the row's middle, or below the last row, as the tree raises it.</summary>
    private static void RightClick(TreeView tree, TreeNode row)
    {
        // For a row, the point is 5 pixels in from its left edge at half its height. With no row,
        // it is 5 pixels above the bottom of the tree's client area, below both rows.
        Point at = row != null ? new Point(row.Bounds.Left + 5, row.Bounds.Top + row.Bounds.Height / 2) : new Point(5, tree.ClientSize.Height - 5);
        typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
    }

    /// <summary>While another row is selected, the menu acts on the right-clicked row; below the rows no menu opens.</summary>
    [Fact]
    public void TheRightClickedRowIsTheOneEditedOrDeleted()
    {
        var first = ExeEvents.Create(EventType.MOVE, true, new object[] { 2, 9, new Rotation(0, 90, 0) });
        var second = ExeEvents.Create(EventType.MOVE, true, new object[] { 3, 7, new Rotation(0, 90, 0) });
        var events = new List<ExeEvents> { first, second };
        var layoutEvents = Ui.LayoutEvents(events);
        try
        {
            TreeView tree = Ui.EventRows(layoutEvents)[0].TreeView;
            tree.SelectedNode = Ui.EventRows(layoutEvents)[0];
            RightClick(tree, Ui.EventRows(layoutEvents)[1]);
            // The layout editor's menu is read from its private field; its first item is the edit
            // item.
            var menu = (ContextMenuStrip)typeof(CompleteConditionDlg).GetField("contextMenuStrip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(layoutEvents);
            var edit = (ToolStripMenuItem)menu.Items[0];
            string prefill = null;
            Ui.Run(() => edit.PerformClick(), f => { var d = (DlgMonsterMove)f; prefill = d.text_PathID.Text; d.text_PathID.Text = "8"; d.button_commit.PerformClick(); });
            menu.Close();
            // 7 is the second move's path, so the edit went to the right-clicked row, not the
            // selected one.
            Assert.Equal("7", prefill);
            // The first move keeps path 9.
            Assert.Equal(new[] { 9, 8 }, events.Select(m => ((Move)m).PathID));
            RightClick(tree, null);
            // A right click below the rows leaves the menu closed.
            Assert.False(menu.Visible);
        }
        finally { layoutEvents.Close(); }

        // The same two moves, the second now with path 8, go into a trigger editor.
        var eo = new ExecuteObject();
        eo.AddEvent(first);
        eo.AddEvent(second);
        var trigger = Ui.Trigger(eo);
        try
        {
            trigger.infoTree.SelectedNode = Ui.EventRows(trigger)[0];
            RightClick(trigger.infoTree, Ui.EventRows(trigger)[1]);
            // The delete is confirmed by answering Yes to the message box.
            Ui.Run(() => trigger.删除ToolStripMenuItem.PerformClick(), Ui.Answer("Yes"));
            trigger.contextMenuStrip1.Close();
            // Only the first move, which was selected but not clicked, is left.
            Assert.Same(first, Assert.Single(eo.m_Events));
        }
        finally { trigger.Close(); }
    }
}
