/*
 * Condition that holds a rectangle given by a minimum and a maximum Vector2, built by
 * ExeCondition.Create for PLAYERMOVE. Alter takes both points from objs, and each writer appends
 * them after the base type entry. Each Vector2 writes its own text, Lua table or XML body.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(PlayerMove))]
    public class PlayerMove : ExeCondition
    {
        private Vector2 m_MinPoint;
        private Vector2 m_MaxPoint;

        public Vector2 MinPoint
        {
            get { return m_MinPoint; }
            set { m_MinPoint = value; }
        }

        public Vector2 MaxPoint
        {
            get { return m_MaxPoint; }
            set { m_MaxPoint = value; }
        }

        public PlayerMove(ExeConditionsType type, object[] objs)
        {
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // Both slots use as casts, so a non-Vector2 element becomes null. The writers call
            // methods on these fields, so callers must pass two Vector2 objects.
            m_MinPoint = objs[0] as Vector2;
            m_MaxPoint = objs[1] as Vector2;
        }

        public PlayerMove()
        {
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            // Each point goes through Vector2.ToString, so the line layout of a point depends on
            // that method.
            sw.Write(m_MinPoint.ToString() + "\n");
            sw.Write(m_MaxPoint.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("minPoint={0},maxPoint={1}", m_MinPoint.Info(), m_MaxPoint.Info());
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // Each point becomes a nested Lua table, with its fields one tab deeper than the
            // minPoint and maxPoint keys.
            sw.Write(LuaManager.Tabs(tabCount) + "minPoint = {\n");
            m_MinPoint.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "maxPoint = {\n");
            m_MaxPoint.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--矩形区域最小点-->");
            tw.WriteLine("<minpoint>");
            // Vector2.Write supplies the point's fields between the wrapping tags.
            m_MinPoint.Write(tw);
            tw.WriteLine("</minpoint>");
            tw.WriteLine("<!--矩形区域最大点-->");
            tw.WriteLine("<maxpoint>");
            m_MaxPoint.Write(tw);
            tw.WriteLine("</maxpoint>");
        }
    }
}
