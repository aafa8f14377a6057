/*
 * Maps three enum types (event actions, execution conditions and completion conditions) to Chinese
 * display labels held in three dictionaries. The constructor fills all three, and Instance hands
 * out an object with them filled.
 */
using System.Collections.Generic;
namespace MMOEctypeEditor.Config
{
    public class Mappings
    {
        private static Mappings _instance;

        public Dictionary<EventType, string> Actions = new Dictionary<EventType, string>();

        public Dictionary<CompleteConditionType, string> CompleteCondition = new Dictionary<CompleteConditionType, string>();

        public Dictionary<ExeConditionsType, string> Conditions = new Dictionary<ExeConditionsType, string>();

        public Mappings()
        {
            // An already set _instance makes the constructor return early, which leaves this
            // object's three dictionaries empty.
            if (_instance != null)
            {
                return;
            }
            // Dictionary.Add throws ArgumentException on a repeated key, so each enum value may
            // appear only once in each table.
            this.Actions.Add(EventType.ONCETIMER, "单次计时器");
            this.Actions.Add(EventType.CIRCULARTIMER, "循环计时器");
            this.Actions.Add(EventType.STOPTIMER, "停止计时器");
            this.Actions.Add(EventType.MOVE, "移动");
            this.Actions.Add(EventType.PLAYCG, "播放CG");
            this.Actions.Add(EventType.DIALOG, "角色对话");
            this.Actions.Add(EventType.ACTION, "角色动作");
            this.Actions.Add(EventType.OPENCONTROLLER, "开启控制器");
            this.Actions.Add(EventType.CLOSECONTROLLER, "关闭控制器");
            this.Actions.Add(EventType.SETENVVARIABLE, "设置环境变量");
            this.Actions.Add(EventType.ENVIROMENTOPERATE, "环境变量操作");
            this.Actions.Add(EventType.PLAYSKILL, "使用技能");
            this.Actions.Add(EventType.CALLMONSTERS, "召唤怪物");
            this.Actions.Add(EventType.CALLMINERALS, "召唤矿物");
            this.Actions.Add(EventType.CALLSPECIALEFFECT, "召唤特效");
            this.Actions.Add(EventType.DELAY, "延迟");
            this.Actions.Add(EventType.PLAYMUSIC, "播放音频");
            this.Actions.Add(EventType.GETBUFF, "获得BUFF");
            this.Actions.Add(EventType.SHAPESHIFT, "变身");
            this.Actions.Add(EventType.TIPS, "场景文字特效提示");
            this.Actions.Add(EventType.PLAYEFFECT, "角色效果");
            this.Actions.Add(EventType.EXITCLOSE, "关闭出口");
            this.Actions.Add(EventType.EXITOPEN, "开启出口");
            this.Actions.Add(EventType.ENTERCLOSE, "关闭入口");
            this.Actions.Add(EventType.ENTEROPEN, "开启入口");
            this.Actions.Add(EventType.ALERTRANGE, "改变警戒范围");
            this.Actions.Add(EventType.ALTERGUIDE, "改变指引文字");
            this.Actions.Add(EventType.KILLMONSTER, "杀怪");
            this.Actions.Add(EventType.RESUMEGUIDE, "恢复默认指引");
            this.Actions.Add(EventType.PATHFINDING, "寻路");
            this.Actions.Add(EventType.COLLECTMINERAL, "采集矿物");
            this.Actions.Add(EventType.HPCHECK, "血量检测");
            this.Actions.Add(EventType.TRANSMIT, "传送");
            this.Actions.Add(EventType.SHOWGLOBALTIPS, "显示全局提示");
            this.Actions.Add(EventType.ADDDESCRIPTION, "添加描述");
            this.Actions.Add(EventType.REMOVEDESCRIPTION, "删除描述");
            this.Actions.Add(EventType.SPECIALEFFECT, "副本特效");
            this.Actions.Add(EventType.PROFESSIONCG, "职业CG");
            this.Actions.Add(EventType.FRESHGUIDE, "新手指引");
            this.Conditions.Add(ExeConditionsType.CHECKVARIABLE, "环境变量检测");
            this.Conditions.Add(ExeConditionsType.CONTROLLER, "控制器");
            this.Conditions.Add(ExeConditionsType.HPPERCENT, "血量百分比");
            this.Conditions.Add(ExeConditionsType.LAYOUTCOMPLETEDEXECUTION, "版面完成");
            this.Conditions.Add(ExeConditionsType.PLAYERMOVE, "移动");
            this.Conditions.Add(ExeConditionsType.TIMER, "计时器");
            this.CompleteCondition.Add(CompleteConditionType.DAMAGEVALUE, "血量伤害");
            this.CompleteCondition.Add(CompleteConditionType.SPECIALSWITCH, "特定开关开启");
            this.CompleteCondition.Add(CompleteConditionType.SURVIVETIME, "存活时间");
            this.CompleteCondition.Add(CompleteConditionType.VARIATOR, "变量检测");
            this.CompleteCondition.Add(CompleteConditionType.GUIDETEXT, "指引");
        }

        /// <summary>
        /// Returns the stored instance when one exists, otherwise a newly built Mappings whose
        /// constructor has filled the tables.
        /// </summary>
        public static Mappings Instance
        {
            get
            {
                if (_instance == null)
                {
                    return new Mappings();
                }
                return _instance;
            }
        }
    }
}
