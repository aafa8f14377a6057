namespace MMOEctypeEditor
{
    /// <summary>
    /// TreeView èç¹ æä½ æ¥å£
    /// </summary>
    public interface INodeOperations
    {
        void AddEventNode(Config.ExeEvents ee);
        /// <summary>
        /// Takes object, so each implementer must check or cast the condition itself.
        /// </summary>
        void AddConditionNode(object condition);
        void RefreshTreeView();
    }
}
