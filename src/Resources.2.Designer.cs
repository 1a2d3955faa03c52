namespace EvmeRa.Properties {
    internal partial class Resources {
        
        internal static string s_POLAR_FURBOLG_ELDER_SHAMAN {
            get {
                return ResourceManager.GetString("s_POLAR_FURBOLG_ELDER_SHAMAN", resourceCulture);
            }
        }
        
        internal static string s_POLAR_FURBOLG_SHAMAN {
            get {
                return ResourceManager.GetString("s_POLAR_FURBOLG_SHAMAN", resourceCulture);
            }
        }
        
        internal static string s_POLAR_FURBOLG_TRACKER {
            get {
                return ResourceManager.GetString("s_POLAR_FURBOLG_TRACKER", resourceCulture);
            }
        }
        
        internal static string s_POLAR_FURBOLG_URSA_WARRIOR {
            get {
                return ResourceManager.GetString("s_POLAR_FURBOLG_URSA_WARRIOR", resourceCulture);
            }
        }
        
        internal static string s_POLYMORPH {
            get {
                return ResourceManager.GetString("s_POLYMORPH", resourceCulture);
            }
        }
        
        internal static string s_PORTAL {
            get {
                return ResourceManager.GetString("s_PORTAL", resourceCulture);
            }
        }
        
        internal static string s_POSSESSION {
            get {
                return ResourceManager.GetString("s_POSSESSION", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_DIVINITY {
            get {
                return ResourceManager.GetString("s_POTION_OF_DIVINITY", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_GREATER_HEALING {
            get {
                return ResourceManager.GetString("s_POTION_OF_GREATER_HEALING", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_GREATER_INVISIBILITY {
            get {
                return ResourceManager.GetString("s_POTION_OF_GREATER_INVISIBILITY", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_GREATER_MANA {
            get {
                return ResourceManager.GetString("s_POTION_OF_GREATER_MANA", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_HEALING {
            get {
                return ResourceManager.GetString("s_POTION_OF_HEALING", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_INVISIBILITY {
            get {
                return ResourceManager.GetString("s_POTION_OF_INVISIBILITY", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_INVULNERABILITY {
            get {
                return ResourceManager.GetString("s_POTION_OF_INVULNERABILITY", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_LESSER_INVULNERABILITY {
            get {
                return ResourceManager.GetString("s_POTION_OF_LESSER_INVULNERABILITY", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_MANA {
            get {
                return ResourceManager.GetString("s_POTION_OF_MANA", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_OMNISCIENCE {
            get {
                return ResourceManager.GetString("s_POTION_OF_OMNISCIENCE", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_RESTORATION {
            get {
                return ResourceManager.GetString("s_POTION_OF_RESTORATION", resourceCulture);
            }
        }
        
        internal static string s_POTION_OF_SPEED {
            get {
                return ResourceManager.GetString("s_POTION_OF_SPEED", resourceCulture);
            }
        }
        
        internal static string s_POWER_GENERATOR {
            get {
                return ResourceManager.GetString("s_POWER_GENERATOR", resourceCulture);
            }
        }
        
        internal static string s_POWERUP_AREA_HEALING {
            get {
                return ResourceManager.GetString("s_POWERUP_AREA_HEALING", resourceCulture);
            }
        }
        
        internal static string s_POWERUP_AREA_HEALING_GREATER {
            get {
                return ResourceManager.GetString("s_POWERUP_AREA_HEALING_GREATER", resourceCulture);
            }
        }
        
        internal static string s_POWERUP_AREA_HEALING_LESSER {
            get {
                return ResourceManager.GetString("s_POWERUP_AREA_HEALING_LESSER", resourceCulture);
            }
        }
        
        internal static string s_POWERUP_DISPEL {
            get {
                return ResourceManager.GetString("s_POWERUP_DISPEL", resourceCulture);
            }
        }
        
        internal static string s_PRESERVATION {
            get {
                return ResourceManager.GetString("s_PRESERVATION", resourceCulture);
            }
        }
        
        internal static string s_PRIEST {
            get {
                return ResourceManager.GetString("s_PRIEST", resourceCulture);
            }
        }
        
        internal static string s_PRIEST_TRAINING {
            get {
                return ResourceManager.GetString("s_PRIEST_TRAINING", resourceCulture);
            }
        }
        
        internal static string s_PRIESTESS_OF_THE_MOON {
            get {
                return ResourceManager.GetString("s_PRIESTESS_OF_THE_MOON", resourceCulture);
            }
        }
        
        internal static string s_PRISON_WAGON {
            get {
                return ResourceManager.GetString("s_PRISON_WAGON", resourceCulture);
            }
        }
        
        internal static string s_PULVERIZE {
            get {
                return ResourceManager.GetString("s_PULVERIZE", resourceCulture);
            }
        }
        
        internal static string s_PURGE {
            get {
                return ResourceManager.GetString("s_PURGE", resourceCulture);
            }
        }
        
        internal static string s_QUEEN_OF_SUFFERING {
            get {
                return ResourceManager.GetString("s_QUEEN_OF_SUFFERING", resourceCulture);
            }
        }
        
        internal static string s_QUILBEAST {
            get {
                return ResourceManager.GetString("s_QUILBEAST", resourceCulture);
            }
        }
        
        internal static string s_QUILL_SPRAY {
            get {
                return ResourceManager.GetString("s_QUILL_SPRAY", resourceCulture);
            }
        }
        
        internal static string s_QUILLBOAR {
            get {
                return ResourceManager.GetString("s_QUILLBOAR", resourceCulture);
            }
        }
        
        internal static string s_QUILLBOAR_HUNTER {
            get {
                return ResourceManager.GetString("s_QUILLBOAR_HUNTER", resourceCulture);
            }
        }
        
        internal static string s_RABBIT {
            get {
                return ResourceManager.GetString("s_RABBIT", resourceCulture);
            }
        }
        
        internal static string s_RACCOON {
            get {
                return ResourceManager.GetString("s_RACCOON", resourceCulture);
            }
        }
        
        internal static string s_RAGING_BEAR {
            get {
                return ResourceManager.GetString("s_RAGING_BEAR", resourceCulture);
            }
        }
        
        internal static string s_RAGING_QUILBEAST {
            get {
                return ResourceManager.GetString("s_RAGING_QUILBEAST", resourceCulture);
            }
        }
        
        internal static string s_RAIDER {
            get {
                return ResourceManager.GetString("s_RAIDER", resourceCulture);
            }
        }
        
        internal static string s_RAIN_OF_CHAOS {
            get {
                return ResourceManager.GetString("s_RAIN_OF_CHAOS", resourceCulture);
            }
        }
        
        internal static string s_RAIN_OF_FIRE {
            get {
                return ResourceManager.GetString("s_RAIN_OF_FIRE", resourceCulture);
            }
        }
        
        internal static string s_RAISE_DEAD {
            get {
                return ResourceManager.GetString("s_RAISE_DEAD", resourceCulture);
            }
        }
        
        internal static string s_RALLY {
            get {
                return ResourceManager.GetString("s_RALLY", resourceCulture);
            }
        }
        
        internal static string s_RANGED_WEAPONS {
            get {
                return ResourceManager.GetString("s_RANGED_WEAPONS", resourceCulture);
            }
        }
        
        internal static string s_RANGER {
            get {
                return ResourceManager.GetString("s_RANGER", resourceCulture);
            }
        }
        
        internal static string s_RAT {
            get {
                return ResourceManager.GetString("s_RAT", resourceCulture);
            }
        }
        
        internal static string s_RAY_OF_DISRUPTION {
            get {
                return ResourceManager.GetString("s_RAY_OF_DISRUPTION", resourceCulture);
            }
        }
        
        internal static string s_RAZORMANE_BRUTE {
            get {
                return ResourceManager.GetString("s_RAZORMANE_BRUTE", resourceCulture);
            }
        }
        
        internal static string s_RAZORMANE_CHIEFTAIN {
            get {
                return ResourceManager.GetString("s_RAZORMANE_CHIEFTAIN", resourceCulture);
            }
        }
        
        internal static string s_RAZORMANE_MEDICINE_MAN {
            get {
                return ResourceManager.GetString("s_RAZORMANE_MEDICINE_MAN", resourceCulture);
            }
        }
        
        internal static string s_RAZORMANE_SCOUT {
            get {
                return ResourceManager.GetString("s_RAZORMANE_SCOUT", resourceCulture);
            }
        }
        
        internal static string s_RED_DRAGON {
            get {
                return ResourceManager.GetString("s_RED_DRAGON", resourceCulture);
            }
        }
        
        internal static string s_RED_DRAGON_ROOST {
            get {
                return ResourceManager.GetString("s_RED_DRAGON_ROOST", resourceCulture);
            }
        }
        
        internal static string s_RED_DRAGON_WHELP {
            get {
                return ResourceManager.GetString("s_RED_DRAGON_WHELP", resourceCulture);
            }
        }
        
        internal static string s_RED_DRAKE {
            get {
                return ResourceManager.GetString("s_RED_DRAKE", resourceCulture);
            }
        }
        
        internal static string s_RED_DRAKE_EGG {
            get {
                return ResourceManager.GetString("s_RED_DRAKE_EGG", resourceCulture);
            }
        }
        
        internal static string s_REEF_ELEMENTAL {
            get {
                return ResourceManager.GetString("s_REEF_ELEMENTAL", resourceCulture);
            }
        }
        
        internal static string s_REINCARNATION {
            get {
                return ResourceManager.GetString("s_REINCARNATION", resourceCulture);
            }
        }
        
        internal static string s_REINFORCED_BURROWS_UPGRADE {
            get {
                return ResourceManager.GetString("s_REINFORCED_BURROWS_UPGRADE", resourceCulture);
            }
        }
        
        internal static string s_REINFORCED_DEFENSES {
            get {
                return ResourceManager.GetString("s_REINFORCED_DEFENSES", resourceCulture);
            }
        }
        
        internal static string s_REINFORCED_HIDES {
            get {
                return ResourceManager.GetString("s_REINFORCED_HIDES", resourceCulture);
            }
        }
        
        internal static string s_REINFORCED_ORC_BURROW {
            get {
                return ResourceManager.GetString("s_REINFORCED_ORC_BURROW", resourceCulture);
            }
        }
        
        internal static string s_REJUVENATION {
            get {
                return ResourceManager.GetString("s_REJUVENATION", resourceCulture);
            }
        }
        
        internal static string s_Remove_single_unit {
            get {
                return ResourceManager.GetString("s_Remove_single_unit", resourceCulture);
            }
        }
        
        internal static string s_RENEGADE_WIZARD {
            get {
                return ResourceManager.GetString("s_RENEGADE_WIZARD", resourceCulture);
            }
        }
        
        internal static string s_RENEW {
            get {
                return ResourceManager.GetString("s_RENEW", resourceCulture);
            }
        }
        
        internal static string s_REPAIR {
            get {
                return ResourceManager.GetString("s_REPAIR", resourceCulture);
            }
        }
        
        internal static string s_REPLENISH {
            get {
                return ResourceManager.GetString("s_REPLENISH", resourceCulture);
            }
        }
        
        internal static string s_REPLENISH_MANA {
            get {
                return ResourceManager.GetString("s_REPLENISH_MANA", resourceCulture);
            }
        }
        
        internal static string s_REPLENISH_MANA_AND_LIFE {
            get {
                return ResourceManager.GetString("s_REPLENISH_MANA_AND_LIFE", resourceCulture);
            }
        }
        
        internal static string s_REPLENISHMENT_POTION {
            get {
                return ResourceManager.GetString("s_REPLENISHMENT_POTION", resourceCulture);
            }
        }
        
        internal static string s_RESISTANT_SKIN {
            get {
                return ResourceManager.GetString("s_RESISTANT_SKIN", resourceCulture);
            }
        }
        
        internal static string s_RESTORE {
            get {
                return ResourceManager.GetString("s_RESTORE", resourceCulture);
            }
        }
        
        internal static string s_RESURRECTION {
            get {
                return ResourceManager.GetString("s_RESURRECTION", resourceCulture);
            }
        }
        
        internal static string s_RESURRECTION_STONE {
            get {
                return ResourceManager.GetString("s_RESURRECTION_STONE", resourceCulture);
            }
        }
        
        internal static string s_RETURN {
            get {
                return ResourceManager.GetString("s_RETURN", resourceCulture);
            }
        }
        
        internal static string s_RETURN_GOLD {
            get {
                return ResourceManager.GetString("s_RETURN_GOLD", resourceCulture);
            }
        }
        
        internal static string s_RETURN_GOLD_AND_LUMBER {
            get {
                return ResourceManager.GetString("s_RETURN_GOLD_AND_LUMBER", resourceCulture);
            }
        }
        
        internal static string s_RETURN_LUMBER {
            get {
                return ResourceManager.GetString("s_RETURN_LUMBER", resourceCulture);
            }
        }
        
        internal static string s_Return_peons_to_work {
            get {
                return ResourceManager.GetString("s_Return_peons_to_work", resourceCulture);
            }
        }
        
        internal static string s_Return_to_work {
            get {
                return ResourceManager.GetString("s_Return_to_work", resourceCulture);
            }
        }
        
        internal static string s_Return_with_resources {
            get {
                return ResourceManager.GetString("s_Return_with_resources", resourceCulture);
            }
        }
        
        internal static string s_REVEAL {
            get {
                return ResourceManager.GetString("s_REVEAL", resourceCulture);
            }
        }
        
        internal static string s_Reveal_area {
            get {
                return ResourceManager.GetString("s_Reveal_area", resourceCulture);
            }
        }
        
        internal static string s_REVENANT_OF_THE_DEPTHS {
            get {
                return ResourceManager.GetString("s_REVENANT_OF_THE_DEPTHS", resourceCulture);
            }
        }
        
        internal static string s_REVENANT_OF_THE_SEAS {
            get {
                return ResourceManager.GetString("s_REVENANT_OF_THE_SEAS", resourceCulture);
            }
        }
        
        internal static string s_REVENANT_OF_THE_TIDES {
            get {
                return ResourceManager.GetString("s_REVENANT_OF_THE_TIDES", resourceCulture);
            }
        }
        
        internal static string s_REVENGE {
            get {
                return ResourceManager.GetString("s_REVENGE", resourceCulture);
            }
        }
        
        internal static string s_Revert_to_Tinker {
            get {
                return ResourceManager.GetString("s_Revert_to_Tinker", resourceCulture);
            }
        }
        
        internal static string s_Revive_1_hero_on_tavern {
            get {
                return ResourceManager.GetString("s_Revive_1_hero_on_tavern", resourceCulture);
            }
        }
        
        internal static string s_Revive_2_hero_on_tavern {
            get {
                return ResourceManager.GetString("s_Revive_2_hero_on_tavern", resourceCulture);
            }
        }
        
        internal static string s_Revive_3_hero_on_tavern {
            get {
                return ResourceManager.GetString("s_Revive_3_hero_on_tavern", resourceCulture);
            }
        }
        
        internal static string s_Revive_4_hero_on_tavern {
            get {
                return ResourceManager.GetString("s_Revive_4_hero_on_tavern", resourceCulture);
            }
        }
        
        internal static string s_Revive_5_hero_on_tavern {
            get {
                return ResourceManager.GetString("s_Revive_5_hero_on_tavern", resourceCulture);
            }
        }
        
        internal static string s_REVIVE_HERO {
            get {
                return ResourceManager.GetString("s_REVIVE_HERO", resourceCulture);
            }
        }
        
        internal static string s_REVIVE_HERO_INSTANTLY {
            get {
                return ResourceManager.GetString("s_REVIVE_HERO_INSTANTLY", resourceCulture);
            }
        }
        
        internal static string s_Revive_hero1 {
            get {
                return ResourceManager.GetString("s_Revive_hero1", resourceCulture);
            }
        }
        
        internal static string s_Revive_hero2 {
            get {
                return ResourceManager.GetString("s_Revive_hero2", resourceCulture);
            }
        }
        
        internal static string s_Revive_hero3 {
            get {
                return ResourceManager.GetString("s_Revive_hero3", resourceCulture);
            }
        }
        
        internal static string s_Revive_hero4 {
            get {
                return ResourceManager.GetString("s_Revive_hero4", resourceCulture);
            }
        }
        
        internal static string s_Revive_hero5 {
            get {
                return ResourceManager.GetString("s_Revive_hero5", resourceCulture);
            }
        }
        
        internal static string s_RIDERLESS_HORSE {
            get {
                return ResourceManager.GetString("s_RIDERLESS_HORSE", resourceCulture);
            }
        }
        
        internal static string s_RIFLEMAN {
            get {
                return ResourceManager.GetString("s_RIFLEMAN", resourceCulture);
            }
        }
        
        internal static string s_Rightclick {
            get {
                return ResourceManager.GetString("s_Rightclick", resourceCulture);
            }
        }
        
        internal static string s_RING_OF_PROTECTION {
            get {
                return ResourceManager.GetString("s_RING_OF_PROTECTION", resourceCulture);
            }
        }
        
        internal static string s_RING_OF_REGENERATION {
            get {
                return ResourceManager.GetString("s_RING_OF_REGENERATION", resourceCulture);
            }
        }
        
        internal static string s_RING_OF_SUPERIORITY {
            get {
                return ResourceManager.GetString("s_RING_OF_SUPERIORITY", resourceCulture);
            }
        }
        
        internal static string s_RING_OF_THE_ARCHMAGI {
            get {
                return ResourceManager.GetString("s_RING_OF_THE_ARCHMAGI", resourceCulture);
            }
        }
        
        internal static string s_RITUAL_DAGGER {
            get {
                return ResourceManager.GetString("s_RITUAL_DAGGER", resourceCulture);
            }
        }
        
        internal static string s_ROAR {
            get {
                return ResourceManager.GetString("s_ROAR", resourceCulture);
            }
        }
        
        internal static string s_ROBE_OF_THE_MAGI {
            get {
                return ResourceManager.GetString("s_ROBE_OF_THE_MAGI", resourceCulture);
            }
        }
        
        internal static string s_ROBO_GOBLIN {
            get {
                return ResourceManager.GetString("s_ROBO_GOBLIN", resourceCulture);
            }
        }
        
        internal static string s_ROCK_GOLEM {
            get {
                return ResourceManager.GetString("s_ROCK_GOLEM", resourceCulture);
            }
        }
        
        internal static string s_ROD_OF_NECROMANCY {
            get {
                return ResourceManager.GetString("s_ROD_OF_NECROMANCY", resourceCulture);
            }
        }
        
        internal static string s_ROGUE {
            get {
                return ResourceManager.GetString("s_ROGUE", resourceCulture);
            }
        }
        
        internal static string s_ROGUE_WIZARD {
            get {
                return ResourceManager.GetString("s_ROGUE_WIZARD", resourceCulture);
            }
        }
        
        internal static string s_ROOT {
            get {
                return ResourceManager.GetString("s_ROOT", resourceCulture);
            }
        }
        
        internal static string s_RUNE_AREA_HEAL {
            get {
                return ResourceManager.GetString("s_RUNE_AREA_HEAL", resourceCulture);
            }
        }
        
        internal static string s_RUNE_AREA_MANA_REGAIN {
            get {
                return ResourceManager.GetString("s_RUNE_AREA_MANA_REGAIN", resourceCulture);
            }
        }
        
        internal static string s_RUNE_AREA_MANA_REGAIN_GREATER {
            get {
                return ResourceManager.GetString("s_RUNE_AREA_MANA_REGAIN_GREATER", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_DISPEL_MAGIC {
            get {
                return ResourceManager.GetString("s_RUNE_OF_DISPEL_MAGIC", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_GREATER_HEALING {
            get {
                return ResourceManager.GetString("s_RUNE_OF_GREATER_HEALING", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_GREATER_MANA {
            get {
                return ResourceManager.GetString("s_RUNE_OF_GREATER_MANA", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_GREATER_RESURRECTION {
            get {
                return ResourceManager.GetString("s_RUNE_OF_GREATER_RESURRECTION", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_HEALING {
            get {
                return ResourceManager.GetString("s_RUNE_OF_HEALING", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_LESSER_HEALING {
            get {
                return ResourceManager.GetString("s_RUNE_OF_LESSER_HEALING", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_LESSER_RESURRECTION {
            get {
                return ResourceManager.GetString("s_RUNE_OF_LESSER_RESURRECTION", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_MANA {
            get {
                return ResourceManager.GetString("s_RUNE_OF_MANA", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_REBIRTH {
            get {
                return ResourceManager.GetString("s_RUNE_OF_REBIRTH", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_RESTORATION {
            get {
                return ResourceManager.GetString("s_RUNE_OF_RESTORATION", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_SHIELDING {
            get {
                return ResourceManager.GetString("s_RUNE_OF_SHIELDING", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_SPEED {
            get {
                return ResourceManager.GetString("s_RUNE_OF_SPEED", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_SPIRIT_LINK {
            get {
                return ResourceManager.GetString("s_RUNE_OF_SPIRIT_LINK", resourceCulture);
            }
        }
        
        internal static string s_RUNE_OF_THE_WATCHER {
            get {
                return ResourceManager.GetString("s_RUNE_OF_THE_WATCHER", resourceCulture);
            }
        }
        
        internal static string s_RUNED_BRACERS {
            get {
                return ResourceManager.GetString("s_RUNED_BRACERS", resourceCulture);
            }
        }
        
        internal static string s_RUNED_GAUNTLETS {
            get {
                return ResourceManager.GetString("s_RUNED_GAUNTLETS", resourceCulture);
            }
        }
        
        internal static string s_RUSTY_MINING_PICK {
            get {
                return ResourceManager.GetString("s_RUSTY_MINING_PICK", resourceCulture);
            }
        }
        
        internal static string s_SACRED_RELIC {
            get {
                return ResourceManager.GetString("s_SACRED_RELIC", resourceCulture);
            }
        }
        
        internal static string s_SACRIFICE {
            get {
                return ResourceManager.GetString("s_SACRIFICE", resourceCulture);
            }
        }
        
        internal static string s_SACRIFICIAL_PIT {
            get {
                return ResourceManager.GetString("s_SACRIFICIAL_PIT", resourceCulture);
            }
        }
        
        internal static string s_SACRIFICIAL_SKULL {
            get {
                return ResourceManager.GetString("s_SACRIFICIAL_SKULL", resourceCulture);
            }
        }
        
        internal static string s_SALAMANDER {
            get {
                return ResourceManager.GetString("s_SALAMANDER", resourceCulture);
            }
        }
        
        internal static string s_SALAMANDER_HATCHLING {
            get {
                return ResourceManager.GetString("s_SALAMANDER_HATCHLING", resourceCulture);
            }
        }
        
        internal static string s_SALAMANDER_LORD {
            get {
                return ResourceManager.GetString("s_SALAMANDER_LORD", resourceCulture);
            }
        }
        
        internal static string s_SALAMANDER_VIZIER {
            get {
                return ResourceManager.GetString("s_SALAMANDER_VIZIER", resourceCulture);
            }
        }
        
        internal static string s_SAMMY {
            get {
                return ResourceManager.GetString("s_SAMMY", resourceCulture);
            }
        }
        
        internal static string s_SAPPHIRON {
            get {
                return ResourceManager.GetString("s_SAPPHIRON", resourceCulture);
            }
        }
        
        internal static string s_SASQUATCH {
            get {
                return ResourceManager.GetString("s_SASQUATCH", resourceCulture);
            }
        }
        
        internal static string s_SASQUATCH_ORACLE {
            get {
                return ResourceManager.GetString("s_SASQUATCH_ORACLE", resourceCulture);
            }
        }
        
        internal static string s_SATYR {
            get {
                return ResourceManager.GetString("s_SATYR", resourceCulture);
            }
        }
        
        internal static string s_SATYR_HELLCALLER {
            get {
                return ResourceManager.GetString("s_SATYR_HELLCALLER", resourceCulture);
            }
        }
        
        internal static string s_SATYR_SHADOWDANCER {
            get {
                return ResourceManager.GetString("s_SATYR_SHADOWDANCER", resourceCulture);
            }
        }
        
        internal static string s_SATYR_SOULSTEALER {
            get {
                return ResourceManager.GetString("s_SATYR_SOULSTEALER", resourceCulture);
            }
        }
        
        internal static string s_SATYR_TRICKSTER {
            get {
                return ResourceManager.GetString("s_SATYR_TRICKSTER", resourceCulture);
            }
        }
        
        internal static string s_SCATTER {
            get {
                return ResourceManager.GetString("s_SCATTER", resourceCulture);
            }
        }
        
        internal static string s_SCEPTER_OF_HEALING {
            get {
                return ResourceManager.GetString("s_SCEPTER_OF_HEALING", resourceCulture);
            }
        }
        
        internal static string s_SCEPTER_OF_MASTERY {
            get {
                return ResourceManager.GetString("s_SCEPTER_OF_MASTERY", resourceCulture);
            }
        }
        
        internal static string s_SCEPTER_OF_THE_SEA {
            get {
                return ResourceManager.GetString("s_SCEPTER_OF_THE_SEA", resourceCulture);
            }
        }
        
        internal static string s_SCOURGE_BONE_CHIMES {
            get {
                return ResourceManager.GetString("s_SCOURGE_BONE_CHIMES", resourceCulture);
            }
        }
        
        internal static string s_SCOUT {
            get {
                return ResourceManager.GetString("s_SCOUT", resourceCulture);
            }
        }
        
        internal static string s_SCOUT_TOWER {
            get {
                return ResourceManager.GetString("s_SCOUT_TOWER", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_ANIMATE_DEAD {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_ANIMATE_DEAD", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_HEALING {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_HEALING", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_MANA {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_MANA", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_PROTECTION {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_PROTECTION", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_REGENERATION {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_REGENERATION", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_RESTORATION {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_RESTORATION", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_RESURRECTION {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_RESURRECTION", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_SPEED {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_SPEED", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_THE_BEAST {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_THE_BEAST", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_THE_UNHOLY_LEGION {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_THE_UNHOLY_LEGION", resourceCulture);
            }
        }
        
        internal static string s_SCROLL_OF_TOWN_PORTAL {
            get {
                return ResourceManager.GetString("s_SCROLL_OF_TOWN_PORTAL", resourceCulture);
            }
        }
        
        internal static string s_SEA_ELEMENTAL {
            get {
                return ResourceManager.GetString("s_SEA_ELEMENTAL", resourceCulture);
            }
        }
        
        internal static string s_SEA_GIANT {
            get {
                return ResourceManager.GetString("s_SEA_GIANT", resourceCulture);
            }
        }
        
        internal static string s_SEA_GIANT_BEHEMOTH {
            get {
                return ResourceManager.GetString("s_SEA_GIANT_BEHEMOTH", resourceCulture);
            }
        }
        
        internal static string s_SEA_GIANT_HUNTER {
            get {
                return ResourceManager.GetString("s_SEA_GIANT_HUNTER", resourceCulture);
            }
        }
        
        internal static string s_SEA_TURTLE {
            get {
                return ResourceManager.GetString("s_SEA_TURTLE", resourceCulture);
            }
        }
        
        internal static string s_SEA_TURTLE_HATCHLING {
            get {
                return ResourceManager.GetString("s_SEA_TURTLE_HATCHLING", resourceCulture);
            }
        }
        
        internal static string s_SEAL {
            get {
                return ResourceManager.GetString("s_SEAL", resourceCulture);
            }
        }
        
        internal static string s_SEARING_ARROWS {
            get {
                return ResourceManager.GetString("s_SEARING_ARROWS", resourceCulture);
            }
        }
        
        internal static string s_SEARING_BLADE {
            get {
                return ResourceManager.GetString("s_SEARING_BLADE", resourceCulture);
            }
        }
        
        internal static string s_SEARINOX {
            get {
                return ResourceManager.GetString("s_SEARINOX", resourceCulture);
            }
        }
        
        internal static string s_SECRET_LEVEL_POWERUP {
            get {
                return ResourceManager.GetString("s_SECRET_LEVEL_POWERUP", resourceCulture);
            }
        }
        
        internal static string s_SEERS_DEN {
            get {
                return ResourceManager.GetString("s_SEERS_DEN", resourceCulture);
            }
        }
        
        internal static string s_SELECT_HERO {
            get {
                return ResourceManager.GetString("s_SELECT_HERO", resourceCulture);
            }
        }
        
        internal static string s_SELECT_UNIT {
            get {
                return ResourceManager.GetString("s_SELECT_UNIT", resourceCulture);
            }
        }
        
        internal static string s_SELECT_USER {
            get {
                return ResourceManager.GetString("s_SELECT_USER", resourceCulture);
            }
        }
        
        internal static string s_SELL_ITEMS {
            get {
                return ResourceManager.GetString("s_SELL_ITEMS", resourceCulture);
            }
        }
        
        internal static string s_SELL_UNITS {
            get {
                return ResourceManager.GetString("s_SELL_UNITS", resourceCulture);
            }
        }
        
        internal static string s_SENTINEL {
            get {
                return ResourceManager.GetString("s_SENTINEL", resourceCulture);
            }
        }
        
        internal static string s_SENTRY {
            get {
                return ResourceManager.GetString("s_SENTRY", resourceCulture);
            }
        }
        
        internal static string s_SENTRY_WARD {
            get {
                return ResourceManager.GetString("s_SENTRY_WARD", resourceCulture);
            }
        }
        
        internal static string s_SENTRY_WARDS {
            get {
                return ResourceManager.GetString("s_SENTRY_WARDS", resourceCulture);
            }
        }
        
        internal static string s_SERATHIL {
            get {
                return ResourceManager.GetString("s_SERATHIL", resourceCulture);
            }
        }
        
        internal static string s_SERPENT_WARD {
            get {
                return ResourceManager.GetString("s_SERPENT_WARD", resourceCulture);
            }
        }
        
        internal static string s_Set_rally_point {
            get {
                return ResourceManager.GetString("s_Set_rally_point", resourceCulture);
            }
        }
        
        internal static string s_SHADE {
            get {
                return ResourceManager.GetString("s_SHADE", resourceCulture);
            }
        }
    }
}
