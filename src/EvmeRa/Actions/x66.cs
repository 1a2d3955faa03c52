/*
 * Represents action 0x66, which reads no payload. The stored gameVer only picks the action name:
 * the skills-menu name from version 7 on, the builds-menu name before that. The view shows that
 * name under Skills, and with no Serialize override here, output comes from the base.
 */
using System;
using System.Collections.Generic;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007?
    //10303: Open_Builds_Menu
    //15603: Open_Skills_Menu
    //16003: ?
    internal class x66 : ActionBlock
    {
        uint gameVer;

        public x66(System.IO.BinaryReader reader, uint gameVer, int timeline)
            : base(0x66, timeline, true)  
        {
            this.gameVer = gameVer;
            if (gameVer >= 7u)
                base.actionName = Resources.d_Open_Skills_Menu;
            else
                base.actionName = Resources.d_Open_Builds_Menu;
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            return new ActionText(ActionText.ActionKind.Skills)
            {
                parts = new List<ActionTextPart>
                {
                    new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                    new ActionTextPart(base.actionName, "", false)
                }
            };
        }
    }
}
