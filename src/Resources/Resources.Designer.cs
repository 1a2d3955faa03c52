#pragma warning disable 1591

namespace EvmeRa.Properties {
    
    
    internal partial class Resources {
        
        internal static string s_DRAENEI_LABORER {
            get {
                return ResourceManager.GetString("s_DRAENEI_LABORER", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_PROTECTOR {
            get {
                return ResourceManager.GetString("s_DRAENEI_PROTECTOR", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_SEER {
            get {
                return ResourceManager.GetString("s_DRAENEI_SEER", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_STALKER {
            get {
                return ResourceManager.GetString("s_DRAENEI_STALKER", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_VINDICATOR {
            get {
                return ResourceManager.GetString("s_DRAENEI_VINDICATOR", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_WATCHER {
            get {
                return ResourceManager.GetString("s_DRAENEI_WATCHER", resourceCulture);
            }
        }
        
        internal static string s_DRAGON_HAWK {
            get {
                return ResourceManager.GetString("s_DRAGON_HAWK", resourceCulture);
            }
        }
        
        internal static string s_DRAGON_ROOST {
            get {
                return ResourceManager.GetString("s_DRAGON_ROOST", resourceCulture);
            }
        }
        
        internal static string s_DRAGON_TURTLE {
            get {
                return ResourceManager.GetString("s_DRAGON_TURTLE", resourceCulture);
            }
        }
        
        internal static string s_DRAGONHAWK_RIDER {
            get {
                return ResourceManager.GetString("s_DRAGONHAWK_RIDER", resourceCulture);
            }
        }
        
        internal static string s_DRAIN_LIFE_BONUS {
            get {
                return ResourceManager.GetString("s_DRAIN_LIFE_BONUS", resourceCulture);
            }
        }
        
        internal static string s_DRAIN_LIFE_CASTER {
            get {
                return ResourceManager.GetString("s_DRAIN_LIFE_CASTER", resourceCulture);
            }
        }
        
        internal static string s_DRAIN_LIFE_MANA_BONUS {
            get {
                return ResourceManager.GetString("s_DRAIN_LIFE_MANA_BONUS", resourceCulture);
            }
        }
        
        internal static string s_DRAIN_LIFE_MANA_CASTER {
            get {
                return ResourceManager.GetString("s_DRAIN_LIFE_MANA_CASTER", resourceCulture);
            }
        }
        
        internal static string s_DRAIN_LIFE_MANA_TARGET {
            get {
                return ResourceManager.GetString("s_DRAIN_LIFE_MANA_TARGET", resourceCulture);
            }
        }
        
        internal static string s_DRAIN_LIFE_TARGET {
            get {
                return ResourceManager.GetString("s_DRAIN_LIFE_TARGET", resourceCulture);
            }
        }
        
        internal static string s_DRAIN_MANA_CASTER {
            get {
                return ResourceManager.GetString("s_DRAIN_MANA_CASTER", resourceCulture);
            }
        }
        
        internal static string s_DRAIN_MANA_TARGET {
            get {
                return ResourceManager.GetString("s_DRAIN_MANA_TARGET", resourceCulture);
            }
        }
        
        internal static string s_DRAKTHUL {
            get {
                return ResourceManager.GetString("s_DRAKTHUL", resourceCulture);
            }
        }
        
        internal static string s_DREAD_LORD {
            get {
                return ResourceManager.GetString("s_DREAD_LORD", resourceCulture);
            }
        }
        
        internal static string s_DREKTHARS_SPELLBOOK {
            get {
                return ResourceManager.GetString("s_DREKTHARS_SPELLBOOK", resourceCulture);
            }
        }
        
        internal static string s_DROP_CORPSE {
            get {
                return ResourceManager.GetString("s_DROP_CORPSE", resourceCulture);
            }
        }
        
        internal static string s_DROP_PILOT {
            get {
                return ResourceManager.GetString("s_DROP_PILOT", resourceCulture);
            }
        }
        
        internal static string s_DRUID_OF_THE_CLAW {
            get {
                return ResourceManager.GetString("s_DRUID_OF_THE_CLAW", resourceCulture);
            }
        }
        
        internal static string s_DRUID_OF_THE_CLAW_TRAINING {
            get {
                return ResourceManager.GetString("s_DRUID_OF_THE_CLAW_TRAINING", resourceCulture);
            }
        }
        
        internal static string s_DRUID_OF_THE_TALON {
            get {
                return ResourceManager.GetString("s_DRUID_OF_THE_TALON", resourceCulture);
            }
        }
        
        internal static string s_DRUID_OF_THE_TALON_TRAINING {
            get {
                return ResourceManager.GetString("s_DRUID_OF_THE_TALON_TRAINING", resourceCulture);
            }
        }
        
        internal static string s_DRUID_POUCH {
            get {
                return ResourceManager.GetString("s_DRUID_POUCH", resourceCulture);
            }
        }
        
        internal static string s_DRUNKEN_BRAWLER {
            get {
                return ResourceManager.GetString("s_DRUNKEN_BRAWLER", resourceCulture);
            }
        }
        
        internal static string s_DRUNKEN_HAZE {
            get {
                return ResourceManager.GetString("s_DRUNKEN_HAZE", resourceCulture);
            }
        }
        
        internal static string s_DRYAD {
            get {
                return ResourceManager.GetString("s_DRYAD", resourceCulture);
            }
        }
        
        internal static string s_DUNE_WORM {
            get {
                return ResourceManager.GetString("s_DUNE_WORM", resourceCulture);
            }
        }
        
        internal static string s_DUST_OF_APPEARANCE {
            get {
                return ResourceManager.GetString("s_DUST_OF_APPEARANCE", resourceCulture);
            }
        }
        
        internal static string s_EARTH {
            get {
                return ResourceManager.GetString("s_EARTH", resourceCulture);
            }
        }
        
        internal static string s_EARTH_FURY_TOWER {
            get {
                return ResourceManager.GetString("s_EARTH_FURY_TOWER", resourceCulture);
            }
        }
        
        internal static string s_EARTHQUAKE {
            get {
                return ResourceManager.GetString("s_EARTHQUAKE", resourceCulture);
            }
        }
        
        internal static string s_EAT_TREE {
            get {
                return ResourceManager.GetString("s_EAT_TREE", resourceCulture);
            }
        }
        
        internal static string s_EFFECT {
            get {
                return ResourceManager.GetString("s_EFFECT", resourceCulture);
            }
        }
        
        internal static string s_ELDER_HYDRA {
            get {
                return ResourceManager.GetString("s_ELDER_HYDRA", resourceCulture);
            }
        }
        
        internal static string s_ELDER_JUNGLE_STALKER {
            get {
                return ResourceManager.GetString("s_ELDER_JUNGLE_STALKER", resourceCulture);
            }
        }
        
        internal static string s_ELDER_SAGE {
            get {
                return ResourceManager.GetString("s_ELDER_SAGE", resourceCulture);
            }
        }
        
        internal static string s_ELDER_SASQUATCH {
            get {
                return ResourceManager.GetString("s_ELDER_SASQUATCH", resourceCulture);
            }
        }
        
        internal static string s_ELDER_VOIDWALKER {
            get {
                return ResourceManager.GetString("s_ELDER_VOIDWALKER", resourceCulture);
            }
        }
        
        internal static string s_ELDER_WENDIGO {
            get {
                return ResourceManager.GetString("s_ELDER_WENDIGO", resourceCulture);
            }
        }
        
        internal static string s_ELF_SHIPYARD {
            get {
                return ResourceManager.GetString("s_ELF_SHIPYARD", resourceCulture);
            }
        }
        
        internal static string s_ELUNES_GRACE {
            get {
                return ResourceManager.GetString("s_ELUNES_GRACE", resourceCulture);
            }
        }
        
        internal static string s_EMISSARY {
            get {
                return ResourceManager.GetString("s_EMISSARY", resourceCulture);
            }
        }
        
        internal static string s_EMPTY_VIAL {
            get {
                return ResourceManager.GetString("s_EMPTY_VIAL", resourceCulture);
            }
        }
        
        internal static string s_Enable {
            get {
                return ResourceManager.GetString("s_Enable", resourceCulture);
            }
        }
        
        internal static string s_Enable_autocast {
            get {
                return ResourceManager.GetString("s_Enable_autocast", resourceCulture);
            }
        }
        
        internal static string s_ENCHANTED_GEMSTONE {
            get {
                return ResourceManager.GetString("s_ENCHANTED_GEMSTONE", resourceCulture);
            }
        }
        
        internal static string s_ENCHANTED_GEMSTONE_OBELISK {
            get {
                return ResourceManager.GetString("s_ENCHANTED_GEMSTONE_OBELISK", resourceCulture);
            }
        }
        
        internal static string s_ENCHANTED_SHIELD {
            get {
                return ResourceManager.GetString("s_ENCHANTED_SHIELD", resourceCulture);
            }
        }
        
        internal static string s_ENCHANTED_VIAL {
            get {
                return ResourceManager.GetString("s_ENCHANTED_VIAL", resourceCulture);
            }
        }
        
        internal static string s_ENDURANCE_AURA {
            get {
                return ResourceManager.GetString("s_ENDURANCE_AURA", resourceCulture);
            }
        }
        
        internal static string s_ENERGY_TOWER {
            get {
                return ResourceManager.GetString("s_ENERGY_TOWER", resourceCulture);
            }
        }
        
        internal static string s_ENFORCER {
            get {
                return ResourceManager.GetString("s_ENFORCER", resourceCulture);
            }
        }
        
        internal static string s_ENGINEER_GAZLOWE {
            get {
                return ResourceManager.GetString("s_ENGINEER_GAZLOWE", resourceCulture);
            }
        }
        
        internal static string s_ENGINEERING_UPGRADE {
            get {
                return ResourceManager.GetString("s_ENGINEERING_UPGRADE", resourceCulture);
            }
        }
        
        internal static string s_ENRAGED_ELEMENTAL {
            get {
                return ResourceManager.GetString("s_ENRAGED_ELEMENTAL", resourceCulture);
            }
        }
        
        internal static string s_ENRAGED_JUNGLE_STALKER {
            get {
                return ResourceManager.GetString("s_ENRAGED_JUNGLE_STALKER", resourceCulture);
            }
        }
        
        internal static string s_ENRAGED_WILDKIN {
            get {
                return ResourceManager.GetString("s_ENRAGED_WILDKIN", resourceCulture);
            }
        }
        
        internal static string s_ENSNARE {
            get {
                return ResourceManager.GetString("s_ENSNARE", resourceCulture);
            }
        }
        
        internal static string s_ENTANGLED_GOLD_MINE {
            get {
                return ResourceManager.GetString("s_ENTANGLED_GOLD_MINE", resourceCulture);
            }
        }
        
        internal static string s_ENTANGLED_GOLD_MINE_ABILITY {
            get {
                return ResourceManager.GetString("s_ENTANGLED_GOLD_MINE_ABILITY", resourceCulture);
            }
        }
        
        internal static string s_ENTANGLING_ROOTS {
            get {
                return ResourceManager.GetString("s_ENTANGLING_ROOTS", resourceCulture);
            }
        }
        
        internal static string s_ENVENOMED_SPEARS {
            get {
                return ResourceManager.GetString("s_ENVENOMED_SPEARS", resourceCulture);
            }
        }
        
        internal static string s_ENVENOMED_WEAPONS {
            get {
                return ResourceManager.GetString("s_ENVENOMED_WEAPONS", resourceCulture);
            }
        }
        
        internal static string s_EREDAR_DIABOLIST {
            get {
                return ResourceManager.GetString("s_EREDAR_DIABOLIST", resourceCulture);
            }
        }
        
        internal static string s_EREDAR_SORCERER {
            get {
                return ResourceManager.GetString("s_EREDAR_SORCERER", resourceCulture);
            }
        }
        
        internal static string s_EREDAR_WARLOCK {
            get {
                return ResourceManager.GetString("s_EREDAR_WARLOCK", resourceCulture);
            }
        }
        
        internal static string s_ESSENCE_OF_ASZUNE {
            get {
                return ResourceManager.GetString("s_ESSENCE_OF_ASZUNE", resourceCulture);
            }
        }
        
        internal static string s_ESSENCE_OF_BLIGHT {
            get {
                return ResourceManager.GetString("s_ESSENCE_OF_BLIGHT", resourceCulture);
            }
        }
        
        internal static string s_ETHEREAL {
            get {
                return ResourceManager.GetString("s_ETHEREAL", resourceCulture);
            }
        }
        
        internal static string s_ETHEREAL_FORM {
            get {
                return ResourceManager.GetString("s_ETHEREAL_FORM", resourceCulture);
            }
        }
        
        internal static string s_EVASION {
            get {
                return ResourceManager.GetString("s_EVASION", resourceCulture);
            }
        }
        
        internal static string s_EXCHANGE_GOLD_FOR_LUMBER {
            get {
                return ResourceManager.GetString("s_EXCHANGE_GOLD_FOR_LUMBER", resourceCulture);
            }
        }
        
        internal static string s_EXCHANGE_LUMBER_FOR_GOLD {
            get {
                return ResourceManager.GetString("s_EXCHANGE_LUMBER_FOR_GOLD", resourceCulture);
            }
        }
        
        internal static string s_EXHUME_CORPSES {
            get {
                return ResourceManager.GetString("s_EXHUME_CORPSES", resourceCulture);
            }
        }
        
        internal static string s_EXTRA {
            get {
                return ResourceManager.GetString("s_EXTRA", resourceCulture);
            }
        }
        
        internal static string s_FACELESS_ONE_DEATHBRINGER {
            get {
                return ResourceManager.GetString("s_FACELESS_ONE_DEATHBRINGER", resourceCulture);
            }
        }
        
        internal static string s_FACELESS_ONE_TERROR {
            get {
                return ResourceManager.GetString("s_FACELESS_ONE_TERROR", resourceCulture);
            }
        }
        
        internal static string s_FACELESS_ONE_TRICKSTER {
            get {
                return ResourceManager.GetString("s_FACELESS_ONE_TRICKSTER", resourceCulture);
            }
        }
        
        internal static string s_FACTORY {
            get {
                return ResourceManager.GetString("s_FACTORY", resourceCulture);
            }
        }
        
        internal static string s_FAERIE_DRAGON {
            get {
                return ResourceManager.GetString("s_FAERIE_DRAGON", resourceCulture);
            }
        }
        
        internal static string s_FAERIE_FIRE {
            get {
                return ResourceManager.GetString("s_FAERIE_FIRE", resourceCulture);
            }
        }
        
        internal static string s_FALLEN_PRIEST {
            get {
                return ResourceManager.GetString("s_FALLEN_PRIEST", resourceCulture);
            }
        }
        
        internal static string s_FAN_OF_KNIVES {
            get {
                return ResourceManager.GetString("s_FAN_OF_KNIVES", resourceCulture);
            }
        }
        
        internal static string s_FAR_SEER {
            get {
                return ResourceManager.GetString("s_FAR_SEER", resourceCulture);
            }
        }
        
        internal static string s_FAR_SIGHT {
            get {
                return ResourceManager.GetString("s_FAR_SIGHT", resourceCulture);
            }
        }
        
        internal static string s_FARM {
            get {
                return ResourceManager.GetString("s_FARM", resourceCulture);
            }
        }
        
        internal static string s_FEEDBACK {
            get {
                return ResourceManager.GetString("s_FEEDBACK", resourceCulture);
            }
        }
        
        internal static string s_FEL_BEAST {
            get {
                return ResourceManager.GetString("s_FEL_BEAST", resourceCulture);
            }
        }
        
        internal static string s_FEL_BOAR {
            get {
                return ResourceManager.GetString("s_FEL_BOAR", resourceCulture);
            }
        }
        
        internal static string s_FEL_ORC_BURROW {
            get {
                return ResourceManager.GetString("s_FEL_ORC_BURROW", resourceCulture);
            }
        }
        
        internal static string s_FEL_ORC_GRUNT {
            get {
                return ResourceManager.GetString("s_FEL_ORC_GRUNT", resourceCulture);
            }
        }
        
        internal static string s_FEL_ORC_KODO_BEAST {
            get {
                return ResourceManager.GetString("s_FEL_ORC_KODO_BEAST", resourceCulture);
            }
        }
        
        internal static string s_FEL_ORC_PEON {
            get {
                return ResourceManager.GetString("s_FEL_ORC_PEON", resourceCulture);
            }
        }
        
        internal static string s_FEL_ORC_RAIDER {
            get {
                return ResourceManager.GetString("s_FEL_ORC_RAIDER", resourceCulture);
            }
        }
        
        internal static string s_FEL_ORC_WARLOCK {
            get {
                return ResourceManager.GetString("s_FEL_ORC_WARLOCK", resourceCulture);
            }
        }
        
        internal static string s_FEL_RAVAGER {
            get {
                return ResourceManager.GetString("s_FEL_RAVAGER", resourceCulture);
            }
        }
        
        internal static string s_FEL_STALKER {
            get {
                return ResourceManager.GetString("s_FEL_STALKER", resourceCulture);
            }
        }
        
        internal static string s_FELGUARD {
            get {
                return ResourceManager.GetString("s_FELGUARD", resourceCulture);
            }
        }
        
        internal static string s_FERAL_SPIRIT {
            get {
                return ResourceManager.GetString("s_FERAL_SPIRIT", resourceCulture);
            }
        }
        
        internal static string s_FINGER_OF_DEATH {
            get {
                return ResourceManager.GetString("s_FINGER_OF_DEATH", resourceCulture);
            }
        }
        
        internal static string s_FINGER_OF_PAIN {
            get {
                return ResourceManager.GetString("s_FINGER_OF_PAIN", resourceCulture);
            }
        }
        
        internal static string s_FIRE {
            get {
                return ResourceManager.GetString("s_FIRE", resourceCulture);
            }
        }
        
        internal static string s_FIRE_REVENANT {
            get {
                return ResourceManager.GetString("s_FIRE_REVENANT", resourceCulture);
            }
        }
        
        internal static string s_FIREBOLT {
            get {
                return ResourceManager.GetString("s_FIREBOLT", resourceCulture);
            }
        }
        
        internal static string s_FIREHAND_GAUNTLETS {
            get {
                return ResourceManager.GetString("s_FIREHAND_GAUNTLETS", resourceCulture);
            }
        }
        
        internal static string s_FIRELORD {
            get {
                return ResourceManager.GetString("s_FIRELORD", resourceCulture);
            }
        }
        
        internal static string s_FLAK_CANNONS {
            get {
                return ResourceManager.GetString("s_FLAK_CANNONS", resourceCulture);
            }
        }
        
        internal static string s_FLAME_STRIKE {
            get {
                return ResourceManager.GetString("s_FLAME_STRIKE", resourceCulture);
            }
        }
        
        internal static string s_FLAME_STRIKE_EFFECT {
            get {
                return ResourceManager.GetString("s_FLAME_STRIKE_EFFECT", resourceCulture);
            }
        }
        
        internal static string s_FLAME_TOWER {
            get {
                return ResourceManager.GetString("s_FLAME_TOWER", resourceCulture);
            }
        }
        
        internal static string s_FLARE {
            get {
                return ResourceManager.GetString("s_FLARE", resourceCulture);
            }
        }
        
        internal static string s_FLARE_EFFECT {
            get {
                return ResourceManager.GetString("s_FLARE_EFFECT", resourceCulture);
            }
        }
        
        internal static string s_FLARE_GUN {
            get {
                return ResourceManager.GetString("s_FLARE_GUN", resourceCulture);
            }
        }
        
        internal static string s_FLESH_GOLEM {
            get {
                return ResourceManager.GetString("s_FLESH_GOLEM", resourceCulture);
            }
        }
        
        internal static string s_FLYING_MACHINE {
            get {
                return ResourceManager.GetString("s_FLYING_MACHINE", resourceCulture);
            }
        }
        
        internal static string s_FLYING_MACHINE_BOMBS {
            get {
                return ResourceManager.GetString("s_FLYING_MACHINE_BOMBS", resourceCulture);
            }
        }
        
        internal static string s_FLYING_SHEEP {
            get {
                return ResourceManager.GetString("s_FLYING_SHEEP", resourceCulture);
            }
        }
        
        internal static string s_FOOTMAN {
            get {
                return ResourceManager.GetString("s_FOOTMAN", resourceCulture);
            }
        }
        
        internal static string s_FORCE_OF_NATURE {
            get {
                return ResourceManager.GetString("s_FORCE_OF_NATURE", resourceCulture);
            }
        }
        
        internal static string s_FOREST_SPIDER {
            get {
                return ResourceManager.GetString("s_FOREST_SPIDER", resourceCulture);
            }
        }
        
        internal static string s_FOREST_TROLL {
            get {
                return ResourceManager.GetString("s_FOREST_TROLL", resourceCulture);
            }
        }
        
        internal static string s_FOREST_TROLL_BERSERKER {
            get {
                return ResourceManager.GetString("s_FOREST_TROLL_BERSERKER", resourceCulture);
            }
        }
        
        internal static string s_FOREST_TROLL_HIGH_PRIEST {
            get {
                return ResourceManager.GetString("s_FOREST_TROLL_HIGH_PRIEST", resourceCulture);
            }
        }
        
        internal static string s_FOREST_TROLL_HUT {
            get {
                return ResourceManager.GetString("s_FOREST_TROLL_HUT", resourceCulture);
            }
        }
        
        internal static string s_FOREST_TROLL_SHADOW_PRIEST {
            get {
                return ResourceManager.GetString("s_FOREST_TROLL_SHADOW_PRIEST", resourceCulture);
            }
        }
        
        internal static string s_FOREST_TROLL_TRAPPER {
            get {
                return ResourceManager.GetString("s_FOREST_TROLL_TRAPPER", resourceCulture);
            }
        }
        
        internal static string s_FOREST_TROLL_WARLORD {
            get {
                return ResourceManager.GetString("s_FOREST_TROLL_WARLORD", resourceCulture);
            }
        }
        
        internal static string s_FORGED_SWORDS {
            get {
                return ResourceManager.GetString("s_FORGED_SWORDS", resourceCulture);
            }
        }
        
        internal static string s_FORGOTTEN_ONE {
            get {
                return ResourceManager.GetString("s_FORGOTTEN_ONE", resourceCulture);
            }
        }
        
        internal static string s_FORKED_LIGHTNING {
            get {
                return ResourceManager.GetString("s_FORKED_LIGHTNING", resourceCulture);
            }
        }
        
        internal static string s_FORTRESS {
            get {
                return ResourceManager.GetString("s_FORTRESS", resourceCulture);
            }
        }
        
        internal static string s_FOUNTAIN_OF_BLOOD {
            get {
                return ResourceManager.GetString("s_FOUNTAIN_OF_BLOOD", resourceCulture);
            }
        }
        
        internal static string s_FOUNTAIN_OF_HEALTH {
            get {
                return ResourceManager.GetString("s_FOUNTAIN_OF_HEALTH", resourceCulture);
            }
        }
        
        internal static string s_FOUNTAIN_OF_MANA {
            get {
                return ResourceManager.GetString("s_FOUNTAIN_OF_MANA", resourceCulture);
            }
        }
        
        internal static string s_FOUNTAIN_OF_POWER {
            get {
                return ResourceManager.GetString("s_FOUNTAIN_OF_POWER", resourceCulture);
            }
        }
        
        internal static string s_FRAGMENTATION_SHARDS {
            get {
                return ResourceManager.GetString("s_FRAGMENTATION_SHARDS", resourceCulture);
            }
        }
        
        internal static string s_FREEZE {
            get {
                return ResourceManager.GetString("s_FREEZE", resourceCulture);
            }
        }
        
        internal static string s_FREEZING_BREATH {
            get {
                return ResourceManager.GetString("s_FREEZING_BREATH", resourceCulture);
            }
        }
        
        internal static string s_FRENZY {
            get {
                return ResourceManager.GetString("s_FRENZY", resourceCulture);
            }
        }
        
        internal static string s_FRIGATE {
            get {
                return ResourceManager.GetString("s_FRIGATE", resourceCulture);
            }
        }
        
        internal static string s_FROG {
            get {
                return ResourceManager.GetString("s_FROG", resourceCulture);
            }
        }
        
        internal static string s_FROST_ARMOR {
            get {
                return ResourceManager.GetString("s_FROST_ARMOR", resourceCulture);
            }
        }
        
        internal static string s_FROST_ARROWS {
            get {
                return ResourceManager.GetString("s_FROST_ARROWS", resourceCulture);
            }
        }
        
        internal static string s_FROST_ATTACK {
            get {
                return ResourceManager.GetString("s_FROST_ATTACK", resourceCulture);
            }
        }
        
        internal static string s_FROST_BOLT {
            get {
                return ResourceManager.GetString("s_FROST_BOLT", resourceCulture);
            }
        }
        
        internal static string s_FROST_BREATH {
            get {
                return ResourceManager.GetString("s_FROST_BREATH", resourceCulture);
            }
        }
        
        internal static string s_FROST_NOVA {
            get {
                return ResourceManager.GetString("s_FROST_NOVA", resourceCulture);
            }
        }
        
        internal static string s_FROST_REVENANT {
            get {
                return ResourceManager.GetString("s_FROST_REVENANT", resourceCulture);
            }
        }
        
        internal static string s_FROST_WOLF {
            get {
                return ResourceManager.GetString("s_FROST_WOLF", resourceCulture);
            }
        }
        
        internal static string s_FROST_WYRM {
            get {
                return ResourceManager.GetString("s_FROST_WYRM", resourceCulture);
            }
        }
        
        internal static string s_FROST_WYRM_SKULL_SHIELD {
            get {
                return ResourceManager.GetString("s_FROST_WYRM_SKULL_SHIELD", resourceCulture);
            }
        }
        
        internal static string s_FROSTGUARD {
            get {
                return ResourceManager.GetString("s_FROSTGUARD", resourceCulture);
            }
        }
        
        internal static string s_FROSTMOURNE_PEDESTAL {
            get {
                return ResourceManager.GetString("s_FROSTMOURNE_PEDESTAL", resourceCulture);
            }
        }
        
        internal static string s_FRUIT_STAND {
            get {
                return ResourceManager.GetString("s_FRUIT_STAND", resourceCulture);
            }
        }
        
        internal static string s_FULL_VIAL {
            get {
                return ResourceManager.GetString("s_FULL_VIAL", resourceCulture);
            }
        }
        
        internal static string s_FURBOLG {
            get {
                return ResourceManager.GetString("s_FURBOLG", resourceCulture);
            }
        }
        
        internal static string s_FURBOLG_CHAMPION {
            get {
                return ResourceManager.GetString("s_FURBOLG_CHAMPION", resourceCulture);
            }
        }
        
        internal static string s_FURBOLG_ELDER_SHAMAN {
            get {
                return ResourceManager.GetString("s_FURBOLG_ELDER_SHAMAN", resourceCulture);
            }
        }
        
        internal static string s_FURBOLG_HUT {
            get {
                return ResourceManager.GetString("s_FURBOLG_HUT", resourceCulture);
            }
        }
        
        internal static string s_FURBOLG_SHAMAN {
            get {
                return ResourceManager.GetString("s_FURBOLG_SHAMAN", resourceCulture);
            }
        }
        
        internal static string s_FURBOLG_TRACKER {
            get {
                return ResourceManager.GetString("s_FURBOLG_TRACKER", resourceCulture);
            }
        }
        
        internal static string s_FURBOLG_URSA_WARRIOR {
            get {
                return ResourceManager.GetString("s_FURBOLG_URSA_WARRIOR", resourceCulture);
            }
        }
        
        internal static string s_GARG_SPIRE {
            get {
                return ResourceManager.GetString("s_GARG_SPIRE", resourceCulture);
            }
        }
        
        internal static string s_GARGANTUAN_SEA_TURTLE {
            get {
                return ResourceManager.GetString("s_GARGANTUAN_SEA_TURTLE", resourceCulture);
            }
        }
        
        internal static string s_GARGOYLE {
            get {
                return ResourceManager.GetString("s_GARGOYLE", resourceCulture);
            }
        }
        
        internal static string s_GARTHOK {
            get {
                return ResourceManager.GetString("s_GARTHOK", resourceCulture);
            }
        }
        
        internal static string s_GATHER {
            get {
                return ResourceManager.GetString("s_GATHER", resourceCulture);
            }
        }
        
        internal static string s_GAUNTLETS_OF_OGRE_STRENGTH {
            get {
                return ResourceManager.GetString("s_GAUNTLETS_OF_OGRE_STRENGTH", resourceCulture);
            }
        }
        
        internal static string s_GEM_FRAGMENT {
            get {
                return ResourceManager.GetString("s_GEM_FRAGMENT", resourceCulture);
            }
        }
        
        internal static string s_GEM_OF_TRUE_SEEING {
            get {
                return ResourceManager.GetString("s_GEM_OF_TRUE_SEEING", resourceCulture);
            }
        }
        
        internal static string s_GENERAL {
            get {
                return ResourceManager.GetString("s_GENERAL", resourceCulture);
            }
        }
        
        internal static string s_GERARDS_LOST_LEDGER {
            get {
                return ResourceManager.GetString("s_GERARDS_LOST_LEDGER", resourceCulture);
            }
        }
        
        internal static string s_GET_CORPSE {
            get {
                return ResourceManager.GetString("s_GET_CORPSE", resourceCulture);
            }
        }
        
        internal static string s_GHOST {
            get {
                return ResourceManager.GetString("s_GHOST", resourceCulture);
            }
        }
        
        internal static string s_GHOST_KEY {
            get {
                return ResourceManager.GetString("s_GHOST_KEY", resourceCulture);
            }
        }
        
        internal static string s_GHOSTLY_ARCHMAGE {
            get {
                return ResourceManager.GetString("s_GHOSTLY_ARCHMAGE", resourceCulture);
            }
        }
        
        internal static string s_GHOUL {
            get {
                return ResourceManager.GetString("s_GHOUL", resourceCulture);
            }
        }
        
        internal static string s_GHOUL_FRENZY {
            get {
                return ResourceManager.GetString("s_GHOUL_FRENZY", resourceCulture);
            }
        }
        
        internal static string s_GIANT_FROST_WOLF {
            get {
                return ResourceManager.GetString("s_GIANT_FROST_WOLF", resourceCulture);
            }
        }
        
        internal static string s_GIANT_POLAR_BEAR {
            get {
                return ResourceManager.GetString("s_GIANT_POLAR_BEAR", resourceCulture);
            }
        }
        
        internal static string s_GIANT_SEA_TURTLE {
            get {
                return ResourceManager.GetString("s_GIANT_SEA_TURTLE", resourceCulture);
            }
        }
        
        internal static string s_GIANT_SKELETON_WARRIOR {
            get {
                return ResourceManager.GetString("s_GIANT_SKELETON_WARRIOR", resourceCulture);
            }
        }
        
        internal static string s_GIANT_SPIDER {
            get {
                return ResourceManager.GetString("s_GIANT_SPIDER", resourceCulture);
            }
        }
        
        internal static string s_GIANT_WOLF {
            get {
                return ResourceManager.GetString("s_GIANT_WOLF", resourceCulture);
            }
        }
        
        internal static string s_Give_item {
            get {
                return ResourceManager.GetString("s_Give_item", resourceCulture);
            }
        }
        
        internal static string s_GLAIVE_THROWER {
            get {
                return ResourceManager.GetString("s_GLAIVE_THROWER", resourceCulture);
            }
        }
        
        internal static string s_GLOVES_OF_HASTE {
            get {
                return ResourceManager.GetString("s_GLOVES_OF_HASTE", resourceCulture);
            }
        }
        
        internal static string s_GLOVES_OF_SPELL_MASTERY {
            get {
                return ResourceManager.GetString("s_GLOVES_OF_SPELL_MASTERY", resourceCulture);
            }
        }
        
        internal static string s_GLYPH_OF_FORTIFICATION {
            get {
                return ResourceManager.GetString("s_GLYPH_OF_FORTIFICATION", resourceCulture);
            }
        }
        
        internal static string s_GLYPH_OF_OMNISCIENCE {
            get {
                return ResourceManager.GetString("s_GLYPH_OF_OMNISCIENCE", resourceCulture);
            }
        }
        
        internal static string s_GLYPH_OF_PURIFICATION {
            get {
                return ResourceManager.GetString("s_GLYPH_OF_PURIFICATION", resourceCulture);
            }
        }
        
        internal static string s_GLYPH_OF_ULTRAVISION {
            get {
                return ResourceManager.GetString("s_GLYPH_OF_ULTRAVISION", resourceCulture);
            }
        }
        
        internal static string s_GNOLL {
            get {
                return ResourceManager.GetString("s_GNOLL", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
