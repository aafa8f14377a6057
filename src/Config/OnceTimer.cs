/*
 * Event that starts a one-shot timer with an integer id and a duration, created by
 * ExeEvents.Create for ONCETIMER. It shares its field layout and Lua and Info keys with
 * CirculateTimer and differs in its event type.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(OnceTimer))]
    public class OnceTimer : ExeEvents
    {
        private int m_ID;
        private int m_LastTime;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public int LastTime
        {
            get { return m_LastTime; }
            set { m_LastTime = value; }
        }

        public OnceTimer()
        {
        }

        /// <summary>
        /// Global and Type are set before Alter runs, so the base part is complete when the slots
        /// are read.
        /// </summary>
        public OnceTimer(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // Slot 0 is the timer id and slot 1 the duration; both must be boxed ints.
            m_ID = (int)objs[0];
            m_LastTime = (int)objs[1];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            // Export order is type, id, duration, with one value per line.
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_LastTime.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("id={0},duration={1}", m_ID, m_LastTime);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // The id and time keys are written as plain, unquoted Lua numbers.
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "time = " + m_LastTime.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--单次计时器ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--持续时间-->");
            tw.WriteLine("<time>{0}</time>", m_LastTime);
        }
    }
}
