/*
 * Event that defines a repeating timer from an integer id and a period, created by
 * ExeEvents.Create for CIRCULARTIMER. Alter reads the two values by position. Each writer emits
 * the ExeEvents part first (the type, or the action id and global flag) and then the id and
 * period.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(CirculateTimer))]
    public class CirculateTimer : ExeEvents
    {
        private int m_ID;
        private int m_CirculateTime;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public int CirculateTime
        {
            get { return m_CirculateTime; }
            set { m_CirculateTime = value; }
        }

        public CirculateTimer()
        {
        }

        /// <summary>
        /// Global and Type are stored before Alter runs, and objs must hold two boxed ints.
        /// </summary>
        public CirculateTimer(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // The unboxing casts need exact int values; a boxed long or a string throws
            // InvalidCastException.
            m_ID = (int)objs[0];
            m_CirculateTime = (int)objs[1];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_CirculateTime.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("id={0},duration={1}", m_ID, m_CirculateTime);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // The period is written under the Lua key time and the Info key duration, the same
            // keys OnceTimer uses for its length.
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "time = " + m_CirculateTime.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--计时器ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--持续时间-->");
            tw.WriteLine("<time>{0}</time>", m_CirculateTime);
        }
    }
}
