/*
 * Groups script steps in order and carries one flag, BConditionType, which the code here only
 * stores. Export and ToLua wrap the list in a counted block or a Lua table and hand each step to
 * the matching ExecuteObject method. Write has two layouts chosen by its isParallel argument,
 * which it receives from the caller instead of reading the flag.
 */
using MMOEctypeEditor.Config;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace MMOEctypeEditor.Config
{
    [XmlInclude(typeof(ExecuteObjectGroup))]
    public class ExecuteObjectGroup
    {
        /// <summary>
        /// Whether the group's triggers run in parallel. Layout passes it to Write as isParallel
        /// and writes it to Lua as "parallel".
        /// </summary>
        private bool m_bConditionType;
        public ExecuteObject[] ExecuteObjects
        {
            get
            {
                // Returns a new array; changes to it do not reach the list.
                return this.m_ExecuteObjects.ToArray();
            }
            set
            {
                // Null becomes an empty list, keeping Count and foreach safe.
                this.m_ExecuteObjects = ((value == null) ? new List<ExecuteObject>() : value.ToList());
            }
        }
        public bool BConditionType
        {
            get
            {
                return this.m_bConditionType;
            }
            set
            {
                this.m_bConditionType = value;
            }
        }
        private List<ExecuteObject> m_ExecuteObjects = new List<ExecuteObject>();
        public ExecuteObjectGroup()
        {
            // Group starts in the non-parallel state.
            this.m_bConditionType = false;
        }
        public void AddExecuteObject(ExecuteObject Item)
        {
            this.m_ExecuteObjects.Add(Item);
        }
        public void RemoveExecuteObject(ExecuteObject Item)
        {
            this.m_ExecuteObjects.Remove(Item);
        }
        public void RemoveExecuteObject(int index)
        {
            // Throws ArgumentOutOfRangeException when index is negative or not less than the
            // count.
            this.m_ExecuteObjects.RemoveAt(index);
        }
        /// <summary>
        /// Writes the step count on its own line, then each step's counted export; three steps give
        /// "3\n" followed by three ExecuteObject blocks.
        /// </summary>
        public void Export(StreamWriter sw)
        {
            sw.Write(this.m_ExecuteObjects.Count.ToString() + "\n");
            foreach (ExecuteObject executeObject in this.m_ExecuteObjects)
            {
                executeObject.Export(sw);
            }
        }

        /// <summary>
        /// Produces an executeObjects table with one brace-wrapped entry per step, nesting each
        /// step two levels deeper than tabCount.
        /// </summary>
        public void ToLua(StreamWriter sw, int tabCount)
        {
            sw.Write(LuaManager.Tabs(tabCount) + "executeObjects = {\n");
            foreach (ExecuteObject executeObject in this.m_ExecuteObjects)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                executeObject.ToLua(sw, tabCount + 2);
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
        }

        public void Write(TextWriter tw, bool isParallel)
        {
            // Parallel mode wraps each step in its own SwitchUntil item with a single case and a
            // separate action id line, then returns so the sequential layout below is not also
            // written.
            if (isParallel)
            {
                foreach (ExecuteObject executeObject in this.m_ExecuteObjects)
                {
                    tw.WriteLine("<item type=\"SwitchUntil\">");
                    tw.WriteLine("<isglobal>False</isglobal>");
                    tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
                    tw.WriteLine("<cases>");
                    tw.WriteLine("<item>");
                    executeObject.Write(tw);
                    tw.WriteLine("</item>");
                    tw.WriteLine("</cases>");
                    tw.WriteLine("</item>");
                }
                return;
            }
            // Sequential mode writes each step as a bare item with no wrapper.
            foreach (ExecuteObject executeObject in this.m_ExecuteObjects)
            {
                tw.WriteLine("<item>");
                executeObject.Write(tw);
                tw.WriteLine("</item>");
            }
        }
    }
}
