/*
 * Holds the integer id of one call, set at construction and read-only afterwards.
 */
using HeadSetInterfaceLib;
using IxleRa.Logger;

namespace IxleRa.Plugins.OneXPlugin
{
    public class ACall
    {
        private int id;

        public ACall(int id)
        {
            this.id = id;
        }

        public int Id { get { return id; } }
    }
}
