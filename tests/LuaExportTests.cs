using System.IO;
using System.Linq;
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
        layout.suffixEvents.Add(ExeEvents.Create(EventType.DIALOG, true, new object[] { 4, "hi", true, 2, 0, 1, 0, false, 1 }));
        var eo = new ExecuteObject();
        eo.AddCondition(ExeCondition.Create(ExeConditionsType.TIMER, new object[] { 5 }));
        eo.AddCondition(ExeCondition.Create(ExeConditionsType.CHECKVARIABLE, new object[] { "寒冰", "=", "开启" }));
        eo.AddEvent(ExeEvents.Create(EventType.CALLMONSTERS, false, new object[] { 8, new Vector2(3, 4) }));
        eo.AddEvent(ExeEvents.Create(EventType.PLAYCG, false, new object[] { "opening", true }));
        eo.AddEvent(ExeEvents.Create(EventType.ACTION, false, new object[] { 4, "wave", 1, 1 }));
        var group = new ExecuteObjectGroup();
        group.AddExecuteObject(eo);
        layout.AddExecuteObjectGroup(group);
        EctypeManager.SaveToFile(Path.Combine(ws, "lua.xml"), ectype);

        EctypeEditor editor = Ui.Editor(ws, lua);
        try
        {
            Assert.EndsWith("请先打开或者创建一个副本", Ui.Run(() => editor.保存为LuaToolStripMenuItem.PerformClick(), Ui.Answer("OK"))[0]);
            Ui.Select(editor, "lua");
            Ui.Run(() => editor.保存为LuaToolStripMenuItem.PerformClick(), Ui.Answer("OK"));
            Assert.Contains(editor.保存为LuaToolStripMenuItem, editor.文件ToolStripMenuItem.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>());

            var vm = new Lua();
            vm.DoString(EnumTables);
            var table = (LuaTable)vm.DoString(File.ReadAllText(Path.Combine(lua, "lua.lua")))[0];
            Assert.Equal("3", ((LuaTable)((LuaTable)table["enviroments"])[1.0])["value"]);
            var first = (LuaTable)((LuaTable)table["layouts"])[1.0];
            Assert.Equal("入口", first["name"]);
            Assert.Equal(3.5, ((LuaTable)first["area"])["radius"]);
            Assert.Equal(1.0, ((LuaTable)((LuaTable)first["exits"])[1.0])["linkedlayout"]);
            Assert.Equal(30.0, ((LuaTable)((LuaTable)first["conditions"])[1.0])["time"]);
            var dialog = (LuaTable)((LuaTable)first["suffixevents"])[1.0];
            Assert.Equal("hi", dialog["content"]);
            Assert.Equal(true, dialog["bubble"]);
            var script = (LuaTable)((LuaTable)((LuaTable)first["scripts"])[1.0])["executeObjects"];
            Assert.Equal("寒冰", ((LuaTable)((LuaTable)((LuaTable)script[1.0])["conditions"])[2.0])["id"]);
            var events = (LuaTable)((LuaTable)script[1.0])["events"];
            Assert.Equal("CALLMONSTERS", ((LuaTable)events[1.0])["type"]);
            Assert.Equal("opening", ((LuaTable)events[2.0])["name"]);
            Assert.Equal(true, ((LuaTable)events[2.0])["canSkip"]);
            Assert.Equal("wave", ((LuaTable)events[3.0])["action"]);
        }
        finally
        {
            editor.m_bSaved = true;
            editor.Close();
        }
    }
}
