/*
 * Event that sends a monster along a path id and gives it a final facing, created by
 * ExeEvents.Create for MOVE. Alter takes the monster id, path id and a Rotation from objs. Each
 * writer appends them after the ExeEvents header and hands the rotation to the Rotation object's
 * matching method.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(Move))]
    public class Move : ExeEvents
    {
        private int m_MonsterID;
        private int m_PathID;
        private Rotation m_Rotation;

        public int MonsterID
        {
            get { return m_MonsterID; }
            set { m_MonsterID = value; }
        }

        public int PathID
        {
            get { return m_PathID; }
            set { m_PathID = value; }
        }

        public Rotation Rotation
        {
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }

        public Move()
        {
        }

        /// <summary>
        /// Global and Type are set before Alter reads the three slots.
        /// </summary>
        public Move(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_MonsterID = (int)objs[0];
            m_PathID = (int)objs[1];
            // Slot 2 must be a Rotation for the writers to work: the as cast gives null otherwise,
            // and every writer calls a method on m_Rotation.
            m_Rotation = objs[2] as Rotation;
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            // After the base type line come the monster id, the path id and then the rotation
            // text.
            sw.Write(m_MonsterID.ToString() + "\n");
            sw.Write(m_PathID.ToString() + "\n");
            // Rotation.ToString writes x, y and z on three separate lines.
            sw.Write(m_Rotation.ToString() + "\n");
        }

        public override string Info()
        {
            // The rotation appears here through its own Info text.
            return base.Info() + string.Format("MonsterID={0},pathID={1},Rotation={2}", m_MonsterID, m_PathID, m_Rotation.Info());
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "monsterID = " + m_MonsterID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "pathID = " + m_PathID.ToString() + ",\n");
            // The rotation becomes a nested Lua table whose fields are indented one tab deeper
            // than this event's fields.
            sw.Write(LuaManager.Tabs(tabCount) + "rotation = {\n");
            m_Rotation.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--目标ID-->");
            // The monster id is written under targetid in this format, but as monsterID in Lua and
            // MonsterID in Info.
            tw.WriteLine("<targetid>{0}</targetid>", m_MonsterID);
            tw.WriteLine("<!--路径ID-->");
            tw.WriteLine("<pathid>{0}</pathid>", m_PathID);
            tw.WriteLine("<!--朝向-->");
            tw.WriteLine("<rotation>");
            m_Rotation.Write(tw);
            tw.WriteLine("</rotation>");
        }
    }
}
