/*
 * Holds one script step: an ordered list of conditions and an ordered list of events, kept in
 * lists and exposed to XmlSerializer through array properties. Export, ToLua and Write each turn
 * the step into a different text form. Each of them writes every condition first and then every
 * event, calling the item's own method of the same name for its content. Message and Info build
 * short and long text summaries of the same two lists.
 */
using MMOEctypeEditor.Config;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
namespace MMOEctypeEditor.Config
{
    [XmlInclude(typeof(ExecuteObject))]
    public class ExecuteObject
    {
        /// <summary>
        /// Each XmlElement attribute binds an element name to one ExeCondition subclass, so the
        /// serializer records and restores the runtime type by element name. A new condition
        /// subclass needs its own attribute here, or serializing an instance of it throws
        /// InvalidOperationException.
        /// </summary>
        [XmlElement("ExeCondition", typeof(ExeCondition))]
        [XmlElement("ConditionTimer", typeof(ConditionTimer))]
        [XmlElement("HPPercent", typeof(HPPercent))]
        [XmlElement("Controller", typeof(Controller))]
        [XmlElement("PlayerMove", typeof(PlayerMove))]
        [XmlElement("CheckVariator", typeof(CheckVariator))]
        [XmlElement("LayoutCompletedExecution", typeof(LayoutCompletedExecution))]
        public ExeCondition[] Conditions
        {
            get
            {
                // ToArray returns a new array, so replacing slots in it leaves the list unchanged;
                // edit the list through AddCondition and RemoveCondition.
                return this.m_Conditions.ToArray();
            }
            set
            {
                // A null array becomes an empty list, so Count and foreach elsewhere never meet
                // null; otherwise the list is a fresh copy of the array's references.
                this.m_Conditions = ((value == null) ? new List<ExeCondition>() : value.ToList());
            }
        }

        /// <summary>
        /// Same polymorphic mapping for events. The element name "ActionKillMonster" maps to the
        /// KillMonster class, so the XML name here differs from the class name that Write puts in
        /// its type attribute.
        /// </summary>
        [XmlElement("ExeEvents", typeof(ExeEvents))]
        [XmlElement("OnceTimer", typeof(OnceTimer))]
        [XmlElement("CirculateTimer", typeof(CirculateTimer))]
        [XmlElement("StopTimer", typeof(StopTimer))]
        [XmlElement("Move", typeof(Move))]
        [XmlElement("PlayCG", typeof(PlayCG))]
        [XmlElement("Dialog", typeof(Dialog))]
        [XmlElement("CharacterAction", typeof(CharacterAction))]
        [XmlElement("ControllerOperation", typeof(ControllerOperation))]
        [XmlElement("SetEnviroment", typeof(SetEnviroment))]
        [XmlElement("EnviromentOperate", typeof(EnviromentOperate))]
        [XmlElement("PlaySkill", typeof(PlaySkill))]
        [XmlElement("CallMonster", typeof(CallMonster))]
        [XmlElement("CallMineral", typeof(CallMineral))]
        [XmlElement("CallSpecialEffect", typeof(CallSpecialEffect))]
        [XmlElement("Delay", typeof(Delay))]
        [XmlElement("PlayAudio", typeof(PlayAudio))]
        [XmlElement("GetBuff", typeof(GetBuff))]
        [XmlElement("ShapeShift", typeof(ShapeShift))]
        [XmlElement("GFX", typeof(GFX))]
        [XmlElement("PlayerEffect", typeof(PlayerEffect))]
        [XmlElement("Enter", typeof(Enter))]
        [XmlElement("Exit", typeof(Exit))]
        [XmlElement("AlertRange", typeof(AlertRange))]
        [XmlElement("AlterGuide", typeof(AlterGuide))]
        [XmlElement("ActionKillMonster", typeof(KillMonster))]
        [XmlElement("CollectMineral", typeof(CollectMineral))]
        [XmlElement("ResumeGuide", typeof(ResumeGuide))]
        [XmlElement("PathFinding", typeof(PathFinding))]
        [XmlElement("HPCheck", typeof(HPCheck))]
        [XmlElement("Transmit", typeof(Transmit))]
        [XmlElement("ShowGlobalTips", typeof(ShowGlobalTips))]
        [XmlElement("AddDescription", typeof(AddDescription))]
        [XmlElement("RemoveDescription", typeof(RemoveDescription))]
        [XmlElement("SpecialEffect", typeof(SpecialEffect))]
        [XmlElement("ProfessionCG", typeof(ProfessionCG))]
        [XmlElement("FreshGuide", typeof(FreshGuide))]
        public ExeEvents[] Events
        {
            get
            {
                return this.m_Events.ToArray();
            }
            set
            {
                this.m_Events = ((value == null) ? new List<ExeEvents>() : value.ToList());
            }
        }
        /// <summary>
        /// List order is the order used by every output method below.
        /// </summary>
        public List<ExeCondition> m_Conditions = new List<ExeCondition>();
        public List<ExeEvents> m_Events = new List<ExeEvents>();
        public ExecuteObject()
        {
        }
        public void AddCondition(ExeCondition condition)
        {
            this.m_Conditions.Add(condition);
        }
        public void RemoveCondition(ExeCondition condition)
        {
            // List.Remove drops only the first entry equal to the argument and does nothing when
            // there is none.
            this.m_Conditions.Remove(condition);
        }
        public void AddEvent(ExeEvents evt)
        {
            this.m_Events.Add(evt);
        }
        public void RemoveEvent(ExeEvents evt)
        {
            this.m_Events.Remove(evt);
        }
        /// <summary>
        /// Writes a counted block: the condition count on its own line, then each condition's
        /// export, then the event count and each event. For example, 2 conditions and 1 event give
        /// "2\n", two condition blocks, "1\n", one event block; a reader must take each count
        /// before reading that many entries.
        /// </summary>
        public void Export(StreamWriter sw)
        {
            sw.Write(this.m_Conditions.Count.ToString() + "\n");
            foreach (ExeCondition condition in this.m_Conditions)
            {
                condition.Export(sw);
            }
            sw.Write(this.m_Events.Count.ToString() + "\n");
            foreach (ExeEvents evt in this.m_Events)
            {
                evt.Export(sw);
            }
        }
        /// <summary>
        /// Two-line summary with the condition count on the first line and the event count on the
        /// second.
        /// </summary>
        public string Message()
        {
            return string.Format("{0}个条件\n{1}个事件", this.m_Conditions.Count, this.m_Events.Count);
        }
        /// <summary>
        /// Builds a numbered listing, one tab-indented line per item and counting from 1, with a
        /// blank-line gap between the conditions and events sections. With two conditions the first
        /// section reads "\t1. …\n\t2. …\n".
        /// </summary>
        public string Info()
        {
            string info = "脚本执行条件:\n";
            int index = 0;
            foreach (ExeCondition condition in this.m_Conditions)
            {
                index++;
                info = info + "\t" + index.ToString() + ". " + condition.Info() + "\n";
            }
            info += "\n\n脚本执行事件:\n";
            // Numbering restarts, so the events are also counted from 1.
            index = 0;
            foreach (ExeEvents evt in this.m_Events)
            {
                index++;
                info = info + "\t" + index.ToString() + ". " + evt.Info() + "\n";
            }
            return info;
        }

        /// <summary>
        /// Emits two Lua table fields, conditions and events, each holding one brace-wrapped entry
        /// per item at depth tabCount + 1 with the item's fields at tabCount + 2. Lua accepts the
        /// trailing commas, and an empty list still yields "conditions = {\n},\n".
        /// </summary>
        public void ToLua(StreamWriter sw, int tabCount)
        {
            sw.Write(LuaManager.Tabs(tabCount) + "conditions = {\n");
            foreach (ExeCondition condition in this.m_Conditions)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                condition.ToLua(sw, tabCount + 2);
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "events = {\n");
            foreach (ExeEvents evt in this.m_Events)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                evt.ToLua(sw, tabCount + 2);
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
        }
        /// <summary>
        /// Writes the markup form: a conditions element, then a comment line and a Sequence action
        /// whose actions element holds one item per event.
        /// </summary>
        public void Write(TextWriter tw)
        {
            tw.WriteLine("<conditions>");
            foreach (ExeCondition condition in this.m_Conditions)
            {
                // The type attribute is the runtime class name from GetType().Name, not the
                // XmlElement name used by the serializer above.
                tw.WriteLine("<condition type = \"{0}\">", condition.GetType().Name);
                condition.Write(tw);
                tw.WriteLine("</condition>");
            }
            tw.WriteLine("</conditions>");
            tw.WriteLine("<!--执行事件-->");
            tw.WriteLine("<action type=\"Sequence\">");
            tw.WriteLine("<isglobal>False</isglobal>");
            // The action id is whatever Counter.ActionID returns when this line runs.
            tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
            tw.WriteLine("<actions>");
            foreach (ExeEvents evt in this.m_Events)
            {
                tw.WriteLine("<item type = \"{0}\">", evt.GetType().Name);
                evt.Write(tw);
                tw.WriteLine("</item>");
            }
            tw.WriteLine("</actions>");
            tw.WriteLine("</action>");
        }
    }
}
