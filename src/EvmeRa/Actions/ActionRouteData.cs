/*
 * Pairs one ActionData with the x and y point where the action was placed.
 */
namespace EvmeRa.Actions
{
    public class ActionRouteData
    {
        public ActionData actionData;
        public float x;
        public float y;

        public ActionRouteData(ActionData actionData, float x, float y) {
            this.actionData = actionData;
            this.x = x;
            this.y = y;
        }
    }
}
