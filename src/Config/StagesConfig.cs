/*
 * Declares the enums that name layout, area, completion-condition, event and execution-condition
 * kinds, with explicit integer values except for most EventType members.
 */
using System.Windows.Forms;
using SharpSvn;
using LuaInterface;


namespace MMOEctypeEditor.Config
{
    #region æä¸¾ç±»å
    /// <summary>
    /// æä¸¾ - å¸å± ç±»å
    /// </summary>
    public enum LayoutType
    {
        /// <summary>
        /// NONE is -1, outside the zero-based range of the real kinds, in this enum and in
        /// AreaType.
        /// </summary>
        NONE = -1,
        ENTER = 0,
        EXIT = 1,
        NORMAL = 2
    }

    /// <summary>
    /// æä¸¾ - èå´ ç±»å
    /// </summary>
    public enum AreaType : int
    {
        NONE = -1,
        CURVE = 0,
        CIRCULAR = 1
    }


    /// <summary>
    /// æä¸¾ - è¡¥åãæ¡ä»¶ ç±»å
    /// </summary>
    public enum CompleteConditionType
    {
        /// <summary>
        /// The condition dialogs switch on these: DAMAGEVALUE is built by DamageConditionDlg,
        /// SURVIVETIME and SPECIALSWITCH by SingleTextDlg, VARIATOR by IDValueConditionDlg.
        /// </summary>
        DAMAGEVALUE = 0,
        SURVIVETIME = 1,
        SPECIALSWITCH = 2,
        VARIATOR = 3,
        GUIDETEXT = 4
    }


    /// <summary>
    /// æä¸¾ - äºä»¶ ç±»å
    /// </summary>
    public enum EventType : int
    {
        ONCETIMER = 0,
        CIRCULARTIMER = 1,
        STOPTIMER = 2,
        /// <summary>
        /// From here values are implicit: MOVE is 3 and each later member is one more, so
        /// FRESHGUIDE is 38. Inserting or reordering a member shifts every later value.
        /// </summary>
        MOVE,
        PLAYCG,
        DIALOG,
        ACTION,
        OPENCONTROLLER,
        CLOSECONTROLLER,
        SETENVVARIABLE,
        ENVIROMENTOPERATE,
        PLAYSKILL,
        CALLMONSTERS,
        CALLMINERALS,
        CALLSPECIALEFFECT,
        DELAY,
        PLAYMUSIC,
        GETBUFF,
        SHAPESHIFT,
        TIPS,
        PLAYEFFECT,
        EXITCLOSE,
        EXITOPEN,
        ENTERCLOSE,
        ENTEROPEN,
        ALERTRANGE,
        ALTERGUIDE,
        KILLMONSTER,
        COLLECTMINERAL,
        RESUMEGUIDE,
        PATHFINDING,
        HPCHECK,
        TRANSMIT,
        SHOWGLOBALTIPS,
        ADDDESCRIPTION,
        REMOVEDESCRIPTION,
        SPECIALEFFECT,
        PROFESSIONCG,
        FRESHGUIDE,
    }


    /// <summary>
    /// æä¸¾ - æ§è¡æ¡ä»¶ ç±»å
    /// </summary>
    public enum ExeConditionsType : int
    {
        TIMER = 0,
        HPPERCENT = 1,
        CONTROLLER = 2,
        PLAYERMOVE = 3,
        CHECKVARIABLE = 4,
        LAYOUTCOMPLETEDEXECUTION = 5,
    }




    #endregion

}
