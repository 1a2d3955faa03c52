/*
 * Maps a 16-bit action code to an ActionData.ActionType through a fixed switch. Two distinct codes
 * both give StartBuild, and any code that is not listed gives None.
 */
namespace EvmeRa.Actions
{
    static partial class Parser
    {
        public static ActionData.ActionType GetAction(ushort code)
        {
            // Codes are matched exactly, with no range test or masking.
            switch (code)
            {
                case 0x6169:
                    return ActionData.ActionType.Buy;
                case 0x7565:
                    return ActionData.ActionType.StartTrainUnit;
                case 0x4145:
                case 0x6275:
                    return ActionData.ActionType.StartBuild;
                case 0x7067:
                    return ActionData.ActionType.StartUpgradeTo;
                case 0x6572:
                    return ActionData.ActionType.ChooseHeroSkill;
                default:
                    return ActionData.ActionType.None;
            }
        }
    }
}
