namespace MMOEctypeEditor.Config
{
    /// <summary>
    /// Action ids of the hand-built XML: Reset before a dungeon is written, then each read of
    /// ActionID gives the next id, starting at 1.
    /// </summary>
    public static class Counter
    {
        private static int actionID = 1;

        public static void Reset()
        {
            actionID = 1;
        }

        public static int ActionID
        {
            get { return actionID++; }
        }
    }
}
