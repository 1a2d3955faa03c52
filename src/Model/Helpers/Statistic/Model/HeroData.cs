/*
 * Describes one hero a player ordered: its code, its display name and its place in that player's
 * pick order.
 */
namespace SyriZa.Model.Helpers.Statistic.Model
{
    public class HeroData
    {
        public string code { get; set; }
        public string name { get; set; }
        public HeroOrder order { get; set; }

        public HeroData(string code, string name, HeroOrder order)
        {
            this.code = code;
            this.name = name;
            this.order = order;
        }

        /// <summary>
        /// GetHeroes casts a 1-based counter to this enum, so the first hero picked becomes First
        /// (1), and sorting by order follows these integer values.
        /// </summary>
        public enum HeroOrder
        {
            Any,
            First,
            Second,
            Third,
            Third1,
            Third2,
            Third3
        }
    }
}
