/*
 * Holds one stage layout of the editor in memory and writes it out in three formats. Entrances,
 * exits, completion conditions, follow-up events and object groups are kept in lists that the
 * class edits directly. XmlSerializer ignores those lists and reaches them through array
 * properties that copy data in and out. Export writes plain lines, Write writes an XML fragment
 * that includes a script tree, and ToLua writes the fields of a Lua table. All three writers read
 * the same fields, so fill a Layout through its setters or Add methods before calling any of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

namespace MMOEctypeEditor.Config
{
    [XmlInclude(typeof(Config.Layout))]
    public class Layout
    {
        /// <summary>
        /// Set by Layout(int) or LayoutID; every writer emits it first, and Write also puts it in
        /// the LayoutFinished action as flayoutid.
        /// </summary>
        int m_LayoutID;
        [XmlIgnore]
        public List<Passage> m_Enters = new List<Passage>();/// 进入区域
        [XmlIgnore]
        public List<Passage> m_Exits = new List<Passage>();/// 出去区域         
        /// <summary>
        /// May hold an Area or one of its subclasses, CurveArea or CircularArea, as allowed by the
        /// XmlElement choices on LayoutArea.
        /// </summary>
        public Area m_LayoutArea;                          /// 版面区域
        LayoutType m_LayoutType;                           /// 版面类型     
        string m_LayoutName;                               /// 版面名字
        /// <summary>
        /// Starts at the origin and the RevivePoint setter turns null into the origin, so this
        /// field is never null when Write or ToLua dereference it.
        /// </summary>
        Vector2 m_RevivePoint = new Vector2(0, 0);        /// 复活点
        Vector2 initPos = new Vector2(0, 0);              /// 版面初始位置
        float initRotation;                                /// 版面初始朝向
        int m_GFXID;                                       /// 空气墙特效ID
        bool m_bTransmit;                                  /// 是否可以拖屏
        int m_FinishConditionOfPeople;                     /// 版面完成需要停留的人数
        Vector2 m_Location = new Vector2(0, 0);           /// 控制器控制版面的位置
        [XmlIgnore]
        public List<int> layoutIndex = new List<int>();     /// 控制版面的版面索引列表
        [XmlIgnore]
        public List<ExeEvents> suffixEvents = new List<ExeEvents>();/// 完成条件满足后的后继事件
        [XmlIgnore]
        public List<CompleteConditions> m_CompleteConditions = new List<CompleteConditions>();      /// 版面可能有多个完成条件，需要集中处理
        [XmlIgnore]
        public List<ExecuteObjectGroup> m_ExecuteObjectGroups = new List<ExecuteObjectGroup>();      /// 释放创建事件的组

        

        /// <summary>
        /// The element name follows the runtime type: a CircularArea is saved as
        /// &lt;CircularArea&gt;, and on load that element name decides which class is built.
        /// </summary>
        [XmlElement("Area", typeof(Area))]
        [XmlElement("CurveArea", typeof(CurveArea))]
        [XmlElement("CircularArea", typeof(CircularArea))]
        public Area LayoutArea
        {
            get { return m_LayoutArea; }
            set { m_LayoutArea = value; }
        }

        public LayoutType LayoutType
        {
            set { m_LayoutType = value; }
            get { return m_LayoutType; }
        }
           
        public int LayoutID
        {
            get
            {
                return m_LayoutID;
            }
            set
            {
                m_LayoutID = value;
            }
        }
        
        /// <summary>
        /// Each array item is saved under its own class name, for example &lt;SurviveTime&gt;, and
        /// the element name picks the class again on load.
        /// </summary>
        [XmlElement("CompleteConditions", typeof(Config.CompleteConditions))]
        [XmlElement("DamageValue", typeof(DamageValue))]
        [XmlElement("SurviveTime", typeof(SurviveTime))]
        [XmlElement("SpecialSwitch", typeof(SpecialSwitch))]
        [XmlElement("Variator", typeof(Variator))]
        [XmlElement("GuideText", typeof(GuideText))]
        public CompleteConditions[] CompleteConditions
        {
            // A null array becomes an empty list, so the foreach loops in Export, Write and ToLua
            // never meet null; ToList copies, so later edits to the passed array do not reach the
            // layout.
            set
            {
                if (value == null)
                {
                    m_CompleteConditions = new List<CompleteConditions>();
                }
                else
                {
                    m_CompleteConditions = value.ToList();
                }
            }
            // Returns a copy, so changes to the returned array do not reach the stored list.
            get
            {
                return m_CompleteConditions.ToArray();
            }
        }

        /// <summary>
        /// Like CompleteConditions, this returns a copy, and the setter stores a copy, so arrays
        /// fetched earlier do not see AddEnter or RemoveEnter calls.
        /// </summary>
        public Passage[] iEnters
        {
            set
            {
                if (value == null)
                {
                    m_Enters = new List<Passage>();
                }
                else
                {
                    m_Enters = value.ToList();
                }
            } 
            get 
            { 
                return m_Enters.ToArray(); 
            }
        }

        public Passage[] iExits
        {
            get { return m_Exits.ToArray(); }
            set
            {
                if (value == null)
                {
                    m_Exits = new List<Passage>();
                }
                else
                {
                    m_Exits = value.ToList();
                }
            }
        }

        public string LayoutName
        {
            set { m_LayoutName = value; }
            get { return m_LayoutName; }
        }
        
        public Vector2 RevivePoint
        {
            get { return m_RevivePoint; }
            set
            {
                // Null is stored as (0,0) rather than as null, which keeps the
                // serialized-then-loaded layout writable.
                if (value == null)
                {
                    m_RevivePoint = new Vector2(0, 0);
                }
                else
                {
                    m_RevivePoint = value;
                }
            }
        }

        public Vector2 InitPos
        {
            set { initPos = value; }
            get { return initPos; }
        }

        public float InitRotation
        {
            set { initRotation = value; }
            get { return initRotation; }
        }   

        public int GFXID
        {
            set { m_GFXID = value; }
            get { return m_GFXID; }
        }

        public bool BTransmit
        {
            set { m_bTransmit = value; }
            get { return m_bTransmit; }
        }

        public int FinishConditionOfPeople
        {
            get { return m_FinishConditionOfPeople; }
            set { m_FinishConditionOfPeople = value; }
        }

        public Vector2 Location
        {
            get { return m_Location; }
            set
            {
                // Same null-to-origin rule as RevivePoint.
                if (value == null)
                {
                    m_Location = new Vector2(0,0);
                }
                else
                {
                    m_Location = value;
                }
            }
        }

        /// <summary>
        /// Copies in both directions, like the other array properties; null gives an empty list.
        /// </summary>
        public int[] LayoutIndex
        {
            get { return layoutIndex.ToArray(); }
            set { if (value == null)
                {
                    layoutIndex = new List<int>();
                }
                else
                {
                    layoutIndex = value.ToList();
                }
            }
        }
        public ExeEvents[] SuffixEvents
        {
            get { return suffixEvents.ToArray(); }
            set { if (value == null)
                {
                    suffixEvents = new List<ExeEvents>();
                }
                else
                {
                    // AlterGlobal(true) runs on every incoming event before the list is replaced;
                    // a null entry throws NullReferenceException here, so suffixEvents keeps its
                    // old contents.
                    for(int i=0;i<value.Length;i++)
                    {
                        value[i].AlterGlobal(true);
                    }
                    suffixEvents = value.ToList();
                }
            }
        }
        /// <summary>
        /// Group order in this array is the order in which Write and ToLua emit the groups.
        /// </summary>
        public ExecuteObjectGroup[] ExecuteObjectGroups
        {
            set
            {
                if (value == null)
                {
                    m_ExecuteObjectGroups = new List<ExecuteObjectGroup>();
                }
                else
                {
                    m_ExecuteObjectGroups = value.ToList();
                }
            }
            get
            {
                return m_ExecuteObjectGroups.ToArray();
            }
        }

        public Layout(int id)
        {
            m_LayoutID = id;
        }
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; it leaves the ID at 0 until the
        /// LayoutID setter runs.
        /// </summary>
        public Layout()
        {

        }
        /// <summary>
        /// No duplicate check: a passage added twice appears twice in every output.
        /// </summary>
        public void AddEnter(Passage area)
        {
            m_Enters.Add(area);
        }
        public void AddExit(Passage area)
        {
            m_Exits.Add(area);
        }
        /// <summary>
        /// List.Remove drops only the first match and does nothing when the passage is absent.
        /// </summary>
        public void RemoveEnter(Passage area)
        {
            m_Enters.Remove(area);
        }
        public void RemoveExit(Passage area)
        {
            m_Exits.Remove(area);
        }

        public void AddExecuteObjectGroup(ExecuteObjectGroup group)
        {
            m_ExecuteObjectGroups.Add(group);
        }
        /// <summary>
        /// Index must be 0 to Count inclusive, otherwise Insert throws ArgumentOutOfRangeException;
        /// the position sets where the group appears in Write and ToLua.
        /// </summary>
        public void AddExecuteObjectGroup(int index, ExecuteObjectGroup group)
        {
            m_ExecuteObjectGroups.Insert(index, group);
        }
        public void RemoveExecuteObjectGroup(ExecuteObjectGroup group)
        {
            m_ExecuteObjectGroups.Remove(group);
        }
        /// <summary>
        /// Index must be 0 to Count-1, otherwise RemoveAt throws ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveExecuteObjectGroup(int index)
        {
            m_ExecuteObjectGroups.RemoveAt(index);
        }
        /// <summary>
        /// 导出至程序
        /// </summary>
        /// <param name="sw"></param>
        public void Export(StreamWriter sw)
        {
            // One value per line, always ended with "\n"; a reader must take the lines in exactly
            // this order.
            sw.Write(m_LayoutID + "\n");                            // 版面ID
            sw.Write(m_LayoutArea.ToString() + "\n");               // 版面区域
            // The enum is written as its underlying number here, while Write and ToLua use its
            // name.
            sw.Write((int)m_LayoutType + "\n");                     // 版面类型       
            sw.Write(m_LayoutName + "\n");                          // 版面名字
            sw.Write(m_RevivePoint.ToString() + "\n");              // 复活点           
            sw.Write(m_GFXID.ToString() + "\n");                    // 空气墙特效ID
            // bool.ToString gives "True" or "False".
            sw.Write(m_bTransmit.ToString() + "\n");                // 是否可以拖屏
            sw.Write(m_FinishConditionOfPeople.ToString() + "\n");  // 版面完成需要停留的人数
            // Each list is preceded by its count so a reader knows how many lines follow; two
            // entrances give "2" and then two passage lines.
            sw.Write(m_Enters.Count + "\n");                        // 入口数量
            // 进入区域
            foreach (Passage area in m_Enters)
            {
                // String concatenation calls the passage's ToString.
                sw.Write(area + "\n");
            }
            // 出去区域
            sw.Write(m_Exits.Count + "\n");                         // 出口数量
            foreach (Passage area in m_Exits)
            {
                sw.Write(area + "\n");
            }
            // 完成条件
            sw.Write(m_CompleteConditions.Count + "\n");            // 版面可能有多个完成条件，需要集中处理  
            foreach (CompleteConditions conditions in m_CompleteConditions)
            {
                // The count above counts conditions, not lines; each condition's Export decides
                // how many lines it writes.
                conditions.Export(sw);
            }
        }

        public void Write(TextWriter tw)
        {
            // Writes a fragment without a root element, so the caller must wrap it.
            tw.WriteLine("<!--版面ID-->");
            tw.WriteLine("<id>{0}</id>", m_LayoutID);

            tw.WriteLine("<!--版面名称-->");
            tw.WriteLine("<name>{0}</name>", m_LayoutName);

            tw.WriteLine("<!--复活点-->");
            tw.WriteLine("<reviveposition>");
            m_RevivePoint.Write(tw);
            tw.WriteLine("</reviveposition>");

            tw.WriteLine("<!--版面初始位置-->");
            tw.WriteLine("<startposition>");
            initPos.Write(tw);
            tw.WriteLine("</startposition>");

            tw.WriteLine("<!--版面初始朝向-->");
            tw.WriteLine("<startrotation>{0}</startrotation>", initRotation);

            tw.WriteLine("<!--空气墙特效-->");
            tw.WriteLine("<gfxid>{0}</gfxid>", m_GFXID);

            tw.WriteLine("<!--是否可以拖屏-->");
            tw.WriteLine("<candrag>{0}</candrag>", m_bTransmit);

            tw.WriteLine("<!--拖屏人数-->");
            tw.WriteLine("<dragcount>{0}</dragcount>", m_FinishConditionOfPeople);

            tw.WriteLine("<!--版面区域-->");
            // The type attribute is the runtime class name, for example CircularArea, so it
            // matches the element names used for XML serialization.
            tw.WriteLine("<area type=\"{0}\">", m_LayoutArea.GetType().Name);
            m_LayoutArea.Write(tw);
            tw.WriteLine("</area>");

            tw.WriteLine("<!--版面类型-->");
            // Writes the enum name, for example ENTER, not its number.
            tw.WriteLine("<type>{0}</type>", m_LayoutType);

            tw.WriteLine("<!--入口-->");
            tw.WriteLine("<enters>");
            // An ENTER stage always writes an empty enters element, even when m_Enters holds
            // passages, and an EXIT stage does the same for exits below. The entrances are skipped
            // but the exits of an ENTER stage are still written.
            if (m_LayoutType != LayoutType.ENTER)
            {
                foreach (Passage area in m_Enters)
                {
                    tw.WriteLine("<item>");
                    area.Write(tw);
                    tw.WriteLine("</item>");
                }
            }
            tw.WriteLine("</enters>");

            tw.WriteLine("<!--出口-->");
            tw.WriteLine("<exits>");
            if (m_LayoutType != LayoutType.EXIT)
            {
                foreach (Passage area in m_Exits)
                {
                    tw.WriteLine("<item>");
                    area.Write(tw);
                    tw.WriteLine("</item>");
                }
            }
            tw.WriteLine("</exits>");

            tw.WriteLine("<!--版面完成条件-->");
            // The root Parallel holds two children: a SwitchUntil that waits for the completion
            // conditions, and a Sequence that runs the object groups alongside it.
            tw.WriteLine("<scripts>");// 整个后继事件再次封装到一个根节点内，双事件初始化需要
            tw.WriteLine("<item type=\"Parallel\">");
            tw.WriteLine("<isglobal>False</isglobal>");
            // Each actionid reads Counter.ActionID at the moment it is written, so the values
            // follow writing order.
            tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
            tw.WriteLine("<actions>");// 这个节点的目的是设置两个触发源，在主条件结束之后还要初始化下一层版面的资源
            tw.WriteLine("<item type=\"SwitchUntil\">");
            tw.WriteLine("<isglobal>False</isglobal>");
            tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
            tw.WriteLine("<cases>");
            tw.WriteLine("<item>");
            {
                tw.WriteLine("<conditions>");
                // All completion conditions go into one case, and that case's single Sequence
                // action runs once the case is met.
                foreach (CompleteConditions completeCondition in m_CompleteConditions)
                {
                    tw.WriteLine("<condition type=\"{0}\">", completeCondition.GetType().Name);
                    completeCondition.Write(tw);
                    tw.WriteLine("</condition>");
                }
                tw.WriteLine("</conditions>");

                tw.WriteLine("<action type=\"Sequence\">");
                tw.WriteLine("<isglobal>False</isglobal>");
                tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
                tw.WriteLine("<actions>");

                // Inside that Sequence the follow-up events come first, then one exit-opening
                // event per exit, then LayoutFinished.
                foreach (ExeEvents ee in suffixEvents)
                {
                    tw.WriteLine("<action type=\"{0}\">", ee.GetType().Name);
                    ee.Write(tw);
                    tw.WriteLine("</action>");
                }

                // 出口的开启
                foreach (Passage exit in m_Exits)
                {
                    // Builds an EXITOPEN event whose argument array holds only the passage ID, and
                    // writes it the same way as a stored follow-up event.
                    ExeEvents ee = ExeEvents.Create(EventType.EXITOPEN, true, new object[] { exit.PassageID });
                    tw.WriteLine("<action type=\"{0}\">", ee.GetType().Name);
                    ee.Write(tw);
                    tw.WriteLine("</action>");
                }

                // 版面完成
                tw.WriteLine("<action type=\"LayoutFinished\">");
                tw.WriteLine("<isglobal>False</isglobal>");
                tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
                tw.WriteLine("<flayoutid>{0}</flayoutid>", m_LayoutID);
                tw.WriteLine("</action>");
                tw.WriteLine("</actions>");
                tw.WriteLine("</action>");
            }
            tw.WriteLine("</item>");
            tw.WriteLine("</cases>");
            tw.WriteLine("</item>");


            // Second child of the root Parallel; each object group becomes its own Parallel item
            // inside it.
            tw.WriteLine("<item type=\"Sequence\">");
            tw.WriteLine("<isglobal>False</isglobal>");
            tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
            tw.WriteLine("<actions>");

            foreach (ExecuteObjectGroup group in m_ExecuteObjectGroups)
            {
                tw.WriteLine("<item type=\"Parallel\">");
                tw.WriteLine("<isglobal>False</isglobal>");
                tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
                tw.WriteLine("<actions>");

                // BConditionType picks the wrapper: true writes the group as actions of a
                // Parallel, and false writes it as cases of a SwitchUntil; the same flag is passed
                // to group.Write so it emits matching children.
                if (group.BConditionType)
                {
                    tw.WriteLine("<item type=\"Parallel\">");
                    tw.WriteLine("<isglobal>False</isglobal>");
                    tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
                    tw.WriteLine("<actions>");
                    group.Write(tw, group.BConditionType);
                    tw.WriteLine("</actions>");
                    tw.WriteLine("</item>");
                }
                else
                {
                    tw.WriteLine("<item type=\"SwitchUntil\">");
                    tw.WriteLine("<isglobal>False</isglobal>");
                    tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
                    tw.WriteLine("<cases>");
                    group.Write(tw, group.BConditionType);
                    tw.WriteLine("</cases>");
                    tw.WriteLine("</item>");
                }

                tw.WriteLine("</actions>");
                tw.WriteLine("</item>");
            }
            tw.WriteLine("</actions>");
            tw.WriteLine("</item>");
            
            tw.WriteLine("</actions>");
            tw.WriteLine("</item>");
            tw.WriteLine("</scripts>");
        }

        /// <summary>
        /// Writes the fields in the order of Write, at the caller's indent inside a table the
        /// caller opens. Passages, conditions, events and groups become anonymous entries of nested
        /// tables, one tab level deeper each.
        /// </summary>
        public void ToLua(StreamWriter sw,int tabCount)
        {
            // With tabCount 1, these fields get one tab, list entries get two, and entry contents
            // get three.
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_LayoutID + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "name = \"" + m_LayoutName + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "reviveposition = {\n");
            m_RevivePoint.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "startposition = {\n");
            initPos.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "startrotation = " + initRotation + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "gfxid = " + m_GFXID + ",\n");
            // ToLower turns "True" into the Lua boolean true.
            sw.Write(LuaManager.Tabs(tabCount) + "candrag = " + m_bTransmit.ToString().ToLower() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "dragcount = " + m_FinishConditionOfPeople + ",\n");
            // When no area is set, the area field is left out of the table rather than written
            // empty.
            if (m_LayoutArea != null)
            {
                sw.Write(LuaManager.Tabs(tabCount) + "area = {\n");
                m_LayoutArea.ToLua(sw, tabCount + 1);
                sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            }
            // The enum name is written as a quoted Lua string.
            sw.Write(LuaManager.Tabs(tabCount) + "type = \"" + m_LayoutType + "\",\n");
            // Entrances and exits are written whatever the LayoutType; Write leaves them empty for
            // ENTER and EXIT stages.
            PassagesToLua(sw, tabCount, "enters", m_Enters);
            PassagesToLua(sw, tabCount, "exits", m_Exits);
            sw.Write(LuaManager.Tabs(tabCount) + "conditions = {\n");
            foreach (CompleteConditions completeCondition in m_CompleteConditions)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                completeCondition.ToLua(sw, tabCount + 2);
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "suffixevents = {\n");
            foreach (ExeEvents ee in suffixEvents)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                ee.ToLua(sw, tabCount + 2);
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "scripts = {\n");
            foreach (ExecuteObjectGroup group in m_ExecuteObjectGroups)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                // The same BConditionType flag that Write uses to choose Parallel or SwitchUntil
                // is written as parallel, ahead of the group's own fields.
                sw.Write(LuaManager.Tabs(tabCount + 2) + "parallel = " + group.BConditionType.ToString().ToLower() + ",\n");
                group.ToLua(sw, tabCount + 2);
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
        }

        /// <summary>
        /// Writes name = { ... } with one anonymous table per passage; Lua accepts the trailing
        /// commas after the last entry.
        /// </summary>
        public void PassagesToLua(StreamWriter sw, int tabCount, string name, List<Passage> passages)
        {
            sw.Write(LuaManager.Tabs(tabCount) + name + " = {\n");
            foreach (Passage area in passages)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                area.ToLua(sw, tabCount + 2);
                // id and linkedlayout are added after the passage's own fields, at the same depth,
                // so they sit in the same entry table.
                sw.Write(LuaManager.Tabs(tabCount + 2) + "id = " + area.PassageID + ",\n");
                sw.Write(LuaManager.Tabs(tabCount + 2) + "linkedlayout = " + area.LinkedLayout + ",\n");
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
        }
    }
}
