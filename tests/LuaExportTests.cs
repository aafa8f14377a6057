/*
 * Exports dungeons through the editor's save-as-Lua menu item and runs each written file in a Lua
 * interpreter to read the values back. One dungeon carries a variable, a circular area, an exit,
 * two completion conditions, a dialog event and a script group. A second dungeon holds only a
 * fractional HP condition and is exported under a German culture. The exported files name the
 * game's enum tables, so a stub of those tables is loaded first.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using LuaInterface;
using MMOEctypeEditor;
using MMOEctypeEditor.Config;
using Xunit;

[Collection("UI")]
public class LuaExportTests
{
    /// <summary>The game's enum tables, which the exported file names: each member gives its name.</summary>
    private const string EnumTables = @"
local names = setmetatable({}, { __index = function(t, k) return k end })
ExeEvents = { EventType = names }
ExeCondition = { ExeConditionsType = names }
EctypeManager = { AreaType = names }
CompleteConditions = { CompleteConditionType = names }
";

    [Fact]
    public void SaveAsLuaWritesOneTableWithTheLayouts()
    {
        string ws = Ui.Folder(), lua = Ui.Folder();
        Ectype ectype = new Ectype { Name = "lua", FilePath = "lua", EctypeID = 7 };
        ectype.m_Enviroment.Add(new Enviroment("hp", "3"));
        Layout layout = ectype.m_Layouts[0];
        layout.LayoutName = "入口";
        layout.LayoutArea = Area.Create(AreaType.CIRCULAR, new object[] { new Vector2(1, 2), 3.5 });
        layout.m_Exits.Add(new Passage(1, 9, 1));
        layout.m_CompleteConditions.Add(CompleteConditions.Create(CompleteConditionType.SURVIVETIME, new object[] { 30 }));
        layout.m_CompleteConditions.Add(CompleteConditions.Create(CompleteConditionType.GUIDETEXT, new object[] { 6, "找村长" }));
        layout.suffixEvents.Add(ExeEvents.Create(EventType.DIALOG, true, new object[] { 4, "他说：\"走\"\n好", true, 2, 0, 1, 0, false, 1 }));
        var eo = new ExecuteObject();
        eo.AddCondition(ExeCondition.Create(ExeConditionsType.TIMER, new object[] { 5 }));
        eo.AddCondition(ExeCondition.Create(ExeConditionsType.CHECKVARIABLE, new object[] { "寒冰", "=", "开启" }));
        eo.AddCondition(ExeCondition.Create(ExeConditionsType.LAYOUTCOMPLETEDEXECUTION, new object[] { 1 }));
        eo.AddEvent(ExeEvents.Create(EventType.CALLMONSTERS, false, new object[] { 8, new Vector2(3, 4) }));
        eo.AddEvent(ExeEvents.Create(EventType.PLAYCG, false, new object[] { "opening", true }));
        eo.AddEvent(ExeEvents.Create(EventType.ACTION, false, new object[] { 4, "wave", 1, 1 }));
        var group = new ExecuteObjectGroup();
        group.AddExecuteObject(eo);
        layout.AddExecuteObjectGroup(group);
        EctypeManager.SaveToFile(Path.Combine(ws, "lua.xml"), ectype);
        Ectype comma = new Ectype { Name = "comma", FilePath = "comma" };
        var hp = new ExecuteObject();
        hp.AddCondition(ExeCondition.Create(ExeConditionsType.HPPERCENT, new object[] { 2, "<", 12.5 }));
        var hpGroup = new ExecuteObjectGroup();
        hpGroup.AddExecuteObject(hp);
        comma.m_Layouts[0].AddExecuteObjectGroup(hpGroup);
        EctypeManager.SaveToFile(Path.Combine(ws, "comma.xml"), comma);

        EctypeEditor editor = Ui.Editor(ws, lua);
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            // Exporting before any dungeon is selected only shows a message; the first text
            // returned ends in 请先打开或者创建一个副本.
            Assert.EndsWith("请先打开或者创建一个副本", Ui.Run(() => editor.保存为LuaToolStripMenuItem.PerformClick(), Ui.Answer("OK"))[0]);
            Ui.Select(editor, "lua");
            Ui.Run(() => editor.保存为LuaToolStripMenuItem.PerformClick(), Ui.Answer("OK"));
            Assert.Contains(editor.保存为LuaToolStripMenuItem, editor.文件ToolStripMenuItem.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>());

            var vm = new Lua();
            vm.DoString(EnumTables);
            // The chunk's first return value is taken as the dungeon table, so the file must end
            // by returning it; LuaInterface hands Lua numbers back as double, hence keys like 1.0
            // and values like 30.0.
            var table = (LuaTable)vm.DoString(File.ReadAllText(Path.Combine(lua, "lua.lua")))[0];
            // Lua arrays start at 1, so [1.0] is the first entry of each list.
            Assert.Equal("3", ((LuaTable)((LuaTable)table["enviroments"])[1.0])["value"]);
            var first = (LuaTable)((LuaTable)table["layouts"])[1.0];
            Assert.Equal("入口", first["name"]);
            Assert.Equal(3.5, ((LuaTable)first["area"])["radius"]);
            Assert.Equal(1.0, ((LuaTable)((LuaTable)first["exits"])[1.0])["linkedlayout"]);
            Assert.Equal(30.0, ((LuaTable)((LuaTable)first["conditions"])[1.0])["time"]);
            var guide = (LuaTable)((LuaTable)first["conditions"])[2.0];
            Assert.Equal(6.0, guide["id"]);
            Assert.Equal("找村长", guide["text"]);
            var dialog = (LuaTable)((LuaTable)first["suffixevents"])[1.0];
            // The quote and the newline come back as typed, so both must be escaped in the written
            // Lua string.
            Assert.Equal("他说：\"走\"\n好", dialog["content"]);
            Assert.Equal(true, dialog["bubble"]);
            var script = (LuaTable)((LuaTable)((LuaTable)first["scripts"])[1.0])["executeObjects"];
            // Conditions keep their order: 1 is the timer, 2 the variable check with id 寒冰, and 3
            // the layout-completed condition pointing at layout 1.
            Assert.Equal("寒冰", ((LuaTable)((LuaTable)((LuaTable)script[1.0])["conditions"])[2.0])["id"]);
            Assert.Equal(1.0, ((LuaTable)((LuaTable)((LuaTable)script[1.0])["conditions"])[3.0])["layoutID"]);
            var events = (LuaTable)((LuaTable)script[1.0])["events"];
            Assert.Equal("CALLMONSTERS", ((LuaTable)events[1.0])["type"]);
            Assert.Equal("opening", ((LuaTable)events[2.0])["name"]);
            Assert.Equal(true, ((LuaTable)events[2.0])["canSkip"]);
            Assert.Equal("wave", ((LuaTable)events[3.0])["action"]);

            // On a machine whose culture writes a decimal comma.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Ui.Select(editor, "comma");
            Ui.Run(() => editor.保存为LuaToolStripMenuItem.PerformClick(), Ui.Answer("OK"));
            table = (LuaTable)vm.DoString(File.ReadAllText(Path.Combine(lua, "comma.lua")))[0];
            script = (LuaTable)((LuaTable)((LuaTable)((LuaTable)table["layouts"])[1.0])["scripts"])[1.0];
            Assert.Equal(12.5, ((LuaTable)((LuaTable)((LuaTable)((LuaTable)script["executeObjects"])[1.0])["conditions"])[1.0])["percent"]);
        }
        finally
        {
            // Restores the thread's culture so later tests in the collection format numbers as
            // before.
            Thread.CurrentThread.CurrentCulture = culture;
            editor.m_bSaved = true;
            editor.Close();
        }
    }
}
