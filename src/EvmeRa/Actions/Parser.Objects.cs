using EvmeRa.Model.Data;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    static partial class Parser
    {
        /// <summary>The object table: a new ActionData for each object code a replay's commands carry, or null for an unknown code.</summary>
        public static ActionData GetObject(string code)
        {
            switch (code)
            {
                default: return null;
            }
        }
    }
}
