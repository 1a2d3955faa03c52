namespace EvmeRa.Properties {
    internal partial class Resources {
        
        internal static string s_SHADOW_HUNTER {
            get {
                return ResourceManager.GetString("s_SHADOW_HUNTER", resourceCulture);
            }
        }
        
        internal static string s_SHADOW_MELD {
            get {
                return ResourceManager.GetString("s_SHADOW_MELD", resourceCulture);
            }
        }
        
        internal static string s_SHADOW_ORB {
            get {
                return ResourceManager.GetString("s_SHADOW_ORB", resourceCulture);
            }
        }
        
        internal static string s_SHADOW_ORB_FRAGMENT {
            get {
                return ResourceManager.GetString("s_SHADOW_ORB_FRAGMENT", resourceCulture);
            }
        }
        
        internal static string s_SHADOW_STRIKE {
            get {
                return ResourceManager.GetString("s_SHADOW_STRIKE", resourceCulture);
            }
        }
        
        internal static string s_SHADOW_WOLF {
            get {
                return ResourceManager.GetString("s_SHADOW_WOLF", resourceCulture);
            }
        }
        
        internal static string s_SHAMAN {
            get {
                return ResourceManager.GetString("s_SHAMAN", resourceCulture);
            }
        }
        
        internal static string s_SHAMAN_CLAWS {
            get {
                return ResourceManager.GetString("s_SHAMAN_CLAWS", resourceCulture);
            }
        }
        
        internal static string s_SHAMAN_TRAINING {
            get {
                return ResourceManager.GetString("s_SHAMAN_TRAINING", resourceCulture);
            }
        }
        
        internal static string s_SHAMANIC_TOTEM {
            get {
                return ResourceManager.GetString("s_SHAMANIC_TOTEM", resourceCulture);
            }
        }
        
        internal static string s_SHANDRIS {
            get {
                return ResourceManager.GetString("s_SHANDRIS", resourceCulture);
            }
        }
        
        internal static string s_SHARED_VISION {
            get {
                return ResourceManager.GetString("s_SHARED_VISION", resourceCulture);
            }
        }
        
        internal static string s_SHEEP {
            get {
                return ResourceManager.GetString("s_SHEEP", resourceCulture);
            }
        }
        
        internal static string s_SHIELD_OF_HONOR {
            get {
                return ResourceManager.GetString("s_SHIELD_OF_HONOR", resourceCulture);
            }
        }
        
        internal static string s_SHIELD_OF_THE_DEATHLORD {
            get {
                return ResourceManager.GetString("s_SHIELD_OF_THE_DEATHLORD", resourceCulture);
            }
        }
        
        internal static string s_SHIMMERGLAZE_ROAST {
            get {
                return ResourceManager.GetString("s_SHIMMERGLAZE_ROAST", resourceCulture);
            }
        }
        
        internal static string s_SHIMMERWEED {
            get {
                return ResourceManager.GetString("s_SHIMMERWEED", resourceCulture);
            }
        }
        
        internal static string s_SHIP {
            get {
                return ResourceManager.GetString("s_SHIP", resourceCulture);
            }
        }
        
        internal static string s_SHOCKWAVE {
            get {
                return ResourceManager.GetString("s_SHOCKWAVE", resourceCulture);
            }
        }
        
        internal static string s_SHOP_PURCHASE_ITEM {
            get {
                return ResourceManager.GetString("s_SHOP_PURCHASE_ITEM", resourceCulture);
            }
        }
        
        internal static string s_SHOP_SHARING_ALLIED_BLDG {
            get {
                return ResourceManager.GetString("s_SHOP_SHARING_ALLIED_BLDG", resourceCulture);
            }
        }
        
        internal static string s_SHRINE {
            get {
                return ResourceManager.GetString("s_SHRINE", resourceCulture);
            }
        }
        
        internal static string s_SHRINE_OF_AZSHARA {
            get {
                return ResourceManager.GetString("s_SHRINE_OF_AZSHARA", resourceCulture);
            }
        }
        
        internal static string s_SIEGE_ENGINE {
            get {
                return ResourceManager.GetString("s_SIEGE_ENGINE", resourceCulture);
            }
        }
        
        internal static string s_SIEGE_GOLEM {
            get {
                return ResourceManager.GetString("s_SIEGE_GOLEM", resourceCulture);
            }
        }
        
        internal static string s_SILENCE {
            get {
                return ResourceManager.GetString("s_SILENCE", resourceCulture);
            }
        }
        
        internal static string s_SIPHON_MANA {
            get {
                return ResourceManager.GetString("s_SIPHON_MANA", resourceCulture);
            }
        }
        
        internal static string s_SIPHON_MANA_BONUS {
            get {
                return ResourceManager.GetString("s_SIPHON_MANA_BONUS", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_ARTIFACT {
            get {
                return ResourceManager.GetString("s_SKELETAL_ARTIFACT", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_LONGEVITY {
            get {
                return ResourceManager.GetString("s_SKELETAL_LONGEVITY", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_MAGE {
            get {
                return ResourceManager.GetString("s_SKELETAL_MAGE", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_MARKSMAN {
            get {
                return ResourceManager.GetString("s_SKELETAL_MARKSMAN", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_MASTERY {
            get {
                return ResourceManager.GetString("s_SKELETAL_MASTERY", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_MINION {
            get {
                return ResourceManager.GetString("s_SKELETAL_MINION", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_ORC {
            get {
                return ResourceManager.GetString("s_SKELETAL_ORC", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_ORC_CHAMPION {
            get {
                return ResourceManager.GetString("s_SKELETAL_ORC_CHAMPION", resourceCulture);
            }
        }
        
        internal static string s_SKELETAL_ORC_GRUNT {
            get {
                return ResourceManager.GetString("s_SKELETAL_ORC_GRUNT", resourceCulture);
            }
        }
        
        internal static string s_SKELETON_ARCHER {
            get {
                return ResourceManager.GetString("s_SKELETON_ARCHER", resourceCulture);
            }
        }
        
        internal static string s_SKELETON_WARRIOR {
            get {
                return ResourceManager.GetString("s_SKELETON_WARRIOR", resourceCulture);
            }
        }
        
        internal static string s_SKINK {
            get {
                return ResourceManager.GetString("s_SKINK", resourceCulture);
            }
        }
        
        internal static string s_SKULL_OF_GULDAN {
            get {
                return ResourceManager.GetString("s_SKULL_OF_GULDAN", resourceCulture);
            }
        }
        
        internal static string s_SKULL_SHIELD {
            get {
                return ResourceManager.GetString("s_SKULL_SHIELD", resourceCulture);
            }
        }
        
        internal static string s_SKY_FURY_TOWER {
            get {
                return ResourceManager.GetString("s_SKY_FURY_TOWER", resourceCulture);
            }
        }
        
        internal static string s_SLAM {
            get {
                return ResourceManager.GetString("s_SLAM", resourceCulture);
            }
        }
        
        internal static string s_SLAUGHTERHOUSE {
            get {
                return ResourceManager.GetString("s_SLAUGHTERHOUSE", resourceCulture);
            }
        }
        
        internal static string s_SLEEP {
            get {
                return ResourceManager.GetString("s_SLEEP", resourceCulture);
            }
        }
        
        internal static string s_SLEEP_ALWAYS {
            get {
                return ResourceManager.GetString("s_SLEEP_ALWAYS", resourceCulture);
            }
        }
        
        internal static string s_SLIPPERS_OF_AGILITY {
            get {
                return ResourceManager.GetString("s_SLIPPERS_OF_AGILITY", resourceCulture);
            }
        }
        
        internal static string s_SLOW {
            get {
                return ResourceManager.GetString("s_SLOW", resourceCulture);
            }
        }
        
        internal static string s_SLOW_AURA {
            get {
                return ResourceManager.GetString("s_SLOW_AURA", resourceCulture);
            }
        }
        
        internal static string s_SLOW_POISON {
            get {
                return ResourceManager.GetString("s_SLOW_POISON", resourceCulture);
            }
        }
        
        internal static string s_SLUDGE_FLINGER {
            get {
                return ResourceManager.GetString("s_SLUDGE_FLINGER", resourceCulture);
            }
        }
        
        internal static string s_SLUDGE_MINION {
            get {
                return ResourceManager.GetString("s_SLUDGE_MINION", resourceCulture);
            }
        }
        
        internal static string s_SLUDGE_MONSTROSITY {
            get {
                return ResourceManager.GetString("s_SLUDGE_MONSTROSITY", resourceCulture);
            }
        }
        
        internal static string s_SNAP_DRAGON {
            get {
                return ResourceManager.GetString("s_SNAP_DRAGON", resourceCulture);
            }
        }
        
        internal static string s_SNOWY_OWL {
            get {
                return ResourceManager.GetString("s_SNOWY_OWL", resourceCulture);
            }
        }
        
        internal static string s_SOBI_MASK {
            get {
                return ResourceManager.GetString("s_SOBI_MASK", resourceCulture);
            }
        }
        
        internal static string s_SORCERESS {
            get {
                return ResourceManager.GetString("s_SORCERESS", resourceCulture);
            }
        }
        
        internal static string s_SORCERESS_TRAINING {
            get {
                return ResourceManager.GetString("s_SORCERESS_TRAINING", resourceCulture);
            }
        }
        
        internal static string s_SOUL {
            get {
                return ResourceManager.GetString("s_SOUL", resourceCulture);
            }
        }
        
        internal static string s_SOUL_BURN {
            get {
                return ResourceManager.GetString("s_SOUL_BURN", resourceCulture);
            }
        }
        
        internal static string s_SOUL_BURNFIRELORD {
            get {
                return ResourceManager.GetString("s_SOUL_BURNFIRELORD", resourceCulture);
            }
        }
        
        internal static string s_SOUL_GEM {
            get {
                return ResourceManager.GetString("s_SOUL_GEM", resourceCulture);
            }
        }
        
        internal static string s_SOUL_PRESERVATION {
            get {
                return ResourceManager.GetString("s_SOUL_PRESERVATION", resourceCulture);
            }
        }
        
        internal static string s_SPACE_FEL_ORC {
            get {
                return ResourceManager.GetString("s_SPACE_FEL_ORC", resourceCulture);
            }
        }
        
        internal static string s_SPAWN_HYDRA {
            get {
                return ResourceManager.GetString("s_SPAWN_HYDRA", resourceCulture);
            }
        }
        
        internal static string s_SPAWN_HYDRA_HATCHLING {
            get {
                return ResourceManager.GetString("s_SPAWN_HYDRA_HATCHLING", resourceCulture);
            }
        }
        
        internal static string s_SPAWN_SKELETON {
            get {
                return ResourceManager.GetString("s_SPAWN_SKELETON", resourceCulture);
            }
        }
        
        internal static string s_SPAWN_SPIDERLINGS {
            get {
                return ResourceManager.GetString("s_SPAWN_SPIDERLINGS", resourceCulture);
            }
        }
        
        internal static string s_SPAWN_SPIDERS {
            get {
                return ResourceManager.GetString("s_SPAWN_SPIDERS", resourceCulture);
            }
        }
        
        internal static string s_SPAWN_TENTACLE {
            get {
                return ResourceManager.GetString("s_SPAWN_TENTACLE", resourceCulture);
            }
        }
        
        internal static string s_SPAWNING_GROUNDS {
            get {
                return ResourceManager.GetString("s_SPAWNING_GROUNDS", resourceCulture);
            }
        }
        
        internal static string s_SPELL_BOOK {
            get {
                return ResourceManager.GetString("s_SPELL_BOOK", resourceCulture);
            }
        }
        
        internal static string s_SPELL_BREAKER {
            get {
                return ResourceManager.GetString("s_SPELL_BREAKER", resourceCulture);
            }
        }
        
        internal static string s_SPELL_IMMUNITY {
            get {
                return ResourceManager.GetString("s_SPELL_IMMUNITY", resourceCulture);
            }
        }
        
        internal static string s_SPELL_SHIELD {
            get {
                return ResourceManager.GetString("s_SPELL_SHIELD", resourceCulture);
            }
        }
        
        internal static string s_SPELL_STEAL {
            get {
                return ResourceManager.GetString("s_SPELL_STEAL", resourceCulture);
            }
        }
        
        internal static string s_SPHERE {
            get {
                return ResourceManager.GetString("s_SPHERE", resourceCulture);
            }
        }
        
        internal static string s_SPIDER {
            get {
                return ResourceManager.GetString("s_SPIDER", resourceCulture);
            }
        }
        
        internal static string s_SPIDER_ATTACK {
            get {
                return ResourceManager.GetString("s_SPIDER_ATTACK", resourceCulture);
            }
        }
        
        internal static string s_SPIDER_CRAB_BEHEMOTH {
            get {
                return ResourceManager.GetString("s_SPIDER_CRAB_BEHEMOTH", resourceCulture);
            }
        }
        
        internal static string s_SPIDER_CRAB_LIMBRIPPER {
            get {
                return ResourceManager.GetString("s_SPIDER_CRAB_LIMBRIPPER", resourceCulture);
            }
        }
        
        internal static string s_SPIDER_CRAB_SHORECRAWLER {
            get {
                return ResourceManager.GetString("s_SPIDER_CRAB_SHORECRAWLER", resourceCulture);
            }
        }
        
        internal static string s_SPIDER_RING {
            get {
                return ResourceManager.GetString("s_SPIDER_RING", resourceCulture);
            }
        }
        
        internal static string s_SPIDER_SILK_BROACH {
            get {
                return ResourceManager.GetString("s_SPIDER_SILK_BROACH", resourceCulture);
            }
        }
        
        internal static string s_SPIDERLING {
            get {
                return ResourceManager.GetString("s_SPIDERLING", resourceCulture);
            }
        }
        
        internal static string s_SPIKED_BARRICADES {
            get {
                return ResourceManager.GetString("s_SPIKED_BARRICADES", resourceCulture);
            }
        }
        
        internal static string s_SPIKED_CARAPACE {
            get {
                return ResourceManager.GetString("s_SPIKED_CARAPACE", resourceCulture);
            }
        }
        
        internal static string s_SPIKED_COLLAR {
            get {
                return ResourceManager.GetString("s_SPIKED_COLLAR", resourceCulture);
            }
        }
        
        internal static string s_SPIKED_SHELL {
            get {
                return ResourceManager.GetString("s_SPIKED_SHELL", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_BEAR {
            get {
                return ResourceManager.GetString("s_SPIRIT_BEAR", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_BEAST {
            get {
                return ResourceManager.GetString("s_SPIRIT_BEAST", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_HAWK {
            get {
                return ResourceManager.GetString("s_SPIRIT_HAWK", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_LINK {
            get {
                return ResourceManager.GetString("s_SPIRIT_LINK", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_LODGE {
            get {
                return ResourceManager.GetString("s_SPIRIT_LODGE", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_OF_VENGEANCE {
            get {
                return ResourceManager.GetString("s_SPIRIT_OF_VENGEANCE", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_PIG {
            get {
                return ResourceManager.GetString("s_SPIRIT_PIG", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_TOUCH {
            get {
                return ResourceManager.GetString("s_SPIRIT_TOUCH", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_TOWER {
            get {
                return ResourceManager.GetString("s_SPIRIT_TOWER", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_WALKER {
            get {
                return ResourceManager.GetString("s_SPIRIT_WALKER", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_WALKER_TRAINING {
            get {
                return ResourceManager.GetString("s_SPIRIT_WALKER_TRAINING", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_WOLF {
            get {
                return ResourceManager.GetString("s_SPIRIT_WOLF", resourceCulture);
            }
        }
        
        internal static string s_SPIRIT_WYVERN {
            get {
                return ResourceManager.GetString("s_SPIRIT_WYVERN", resourceCulture);
            }
        }
        
        internal static string s_SPITTING_SPIDER {
            get {
                return ResourceManager.GetString("s_SPITTING_SPIDER", resourceCulture);
            }
        }
        
        internal static string s_SPY {
            get {
                return ResourceManager.GetString("s_SPY", resourceCulture);
            }
        }
        
        internal static string s_STAFF_OF_NEGATION {
            get {
                return ResourceManager.GetString("s_STAFF_OF_NEGATION", resourceCulture);
            }
        }
        
        internal static string s_STAFF_OF_PRESERVATION {
            get {
                return ResourceManager.GetString("s_STAFF_OF_PRESERVATION", resourceCulture);
            }
        }
        
        internal static string s_STAFF_OF_REANIMATION {
            get {
                return ResourceManager.GetString("s_STAFF_OF_REANIMATION", resourceCulture);
            }
        }
        
        internal static string s_STAFF_OF_SANCTUARY {
            get {
                return ResourceManager.GetString("s_STAFF_OF_SANCTUARY", resourceCulture);
            }
        }
        
        internal static string s_STAFF_OF_SILENCE {
            get {
                return ResourceManager.GetString("s_STAFF_OF_SILENCE", resourceCulture);
            }
        }
        
        internal static string s_STAFF_OF_TELEPORTATION {
            get {
                return ResourceManager.GetString("s_STAFF_OF_TELEPORTATION", resourceCulture);
            }
        }
        
        internal static string s_STAG {
            get {
                return ResourceManager.GetString("s_STAG", resourceCulture);
            }
        }
        
        internal static string s_STAMPEDE {
            get {
                return ResourceManager.GetString("s_STAMPEDE", resourceCulture);
            }
        }
        
        internal static string s_STAND_DOWN {
            get {
                return ResourceManager.GetString("s_STAND_DOWN", resourceCulture);
            }
        }
        
        internal static string s_STARFALL {
            get {
                return ResourceManager.GetString("s_STARFALL", resourceCulture);
            }
        }
        
        internal static string s_STASIS_TRAP {
            get {
                return ResourceManager.GetString("s_STASIS_TRAP", resourceCulture);
            }
        }
        
        internal static string s_STONE_FORM {
            get {
                return ResourceManager.GetString("s_STONE_FORM", resourceCulture);
            }
        }
        
        internal static string s_STONE_FORM_GARGOYLE {
            get {
                return ResourceManager.GetString("s_STONE_FORM_GARGOYLE", resourceCulture);
            }
        }
        
        internal static string s_STONE_TOKEN {
            get {
                return ResourceManager.GetString("s_STONE_TOKEN", resourceCulture);
            }
        }
        
        internal static string s_STONEMAUL_MAGI {
            get {
                return ResourceManager.GetString("s_STONEMAUL_MAGI", resourceCulture);
            }
        }
        
        internal static string s_STONEMAUL_OGRE {
            get {
                return ResourceManager.GetString("s_STONEMAUL_OGRE", resourceCulture);
            }
        }
        
        internal static string s_STONEMAUL_WARCHIEF {
            get {
                return ResourceManager.GetString("s_STONEMAUL_WARCHIEF", resourceCulture);
            }
        }
        
        internal static string s_Stop {
            get {
                return ResourceManager.GetString("s_Stop", resourceCulture);
            }
        }
        
        internal static string s_STORM {
            get {
                return ResourceManager.GetString("s_STORM", resourceCulture);
            }
        }
        
        internal static string s_STORM_BOLT {
            get {
                return ResourceManager.GetString("s_STORM_BOLT", resourceCulture);
            }
        }
        
        internal static string s_STORM_CROW_FORM {
            get {
                return ResourceManager.GetString("s_STORM_CROW_FORM", resourceCulture);
            }
        }
        
        internal static string s_STORM_EARTH_AND_FIRE {
            get {
                return ResourceManager.GetString("s_STORM_EARTH_AND_FIRE", resourceCulture);
            }
        }
        
        internal static string s_STORM_HAMMERS {
            get {
                return ResourceManager.GetString("s_STORM_HAMMERS", resourceCulture);
            }
        }
        
        internal static string s_STORM_WYRM {
            get {
                return ResourceManager.GetString("s_STORM_WYRM", resourceCulture);
            }
        }
        
        internal static string s_STORMREAVER_APPRENTICE {
            get {
                return ResourceManager.GetString("s_STORMREAVER_APPRENTICE", resourceCulture);
            }
        }
        
        internal static string s_STORMREAVER_HERMIT {
            get {
                return ResourceManager.GetString("s_STORMREAVER_HERMIT", resourceCulture);
            }
        }
        
        internal static string s_STORMREAVER_NECROLYTE {
            get {
                return ResourceManager.GetString("s_STORMREAVER_NECROLYTE", resourceCulture);
            }
        }
        
        internal static string s_STORMREAVER_WARLOCK {
            get {
                return ResourceManager.GetString("s_STORMREAVER_WARLOCK", resourceCulture);
            }
        }
        
        internal static string s_STRENGTH_OF_THE_MOON {
            get {
                return ResourceManager.GetString("s_STRENGTH_OF_THE_MOON", resourceCulture);
            }
        }
        
        internal static string s_STRENGTH_OF_THE_WILD {
            get {
                return ResourceManager.GetString("s_STRENGTH_OF_THE_WILD", resourceCulture);
            }
        }
        
        internal static string s_STRONGHOLD {
            get {
                return ResourceManager.GetString("s_STRONGHOLD", resourceCulture);
            }
        }
        
        internal static string s_STUN {
            get {
                return ResourceManager.GetString("s_STUN", resourceCulture);
            }
        }
        
        internal static string s_STURDY_WAR_AXE {
            get {
                return ResourceManager.GetString("s_STURDY_WAR_AXE", resourceCulture);
            }
        }
        
        internal static string s_SUBMERGE {
            get {
                return ResourceManager.GetString("s_SUBMERGE", resourceCulture);
            }
        }
        
        internal static string s_SUBMERGED_NAGA_MYRMIDON {
            get {
                return ResourceManager.GetString("s_SUBMERGED_NAGA_MYRMIDON", resourceCulture);
            }
        }
        
        internal static string s_SUBMERGED_NAGA_ROYAL_GUARD {
            get {
                return ResourceManager.GetString("s_SUBMERGED_NAGA_ROYAL_GUARD", resourceCulture);
            }
        }
        
        internal static string s_SUBMERGED_SNAP_DRAGON {
            get {
                return ResourceManager.GetString("s_SUBMERGED_SNAP_DRAGON", resourceCulture);
            }
        }
        
        internal static string s_SUCCUBUS {
            get {
                return ResourceManager.GetString("s_SUCCUBUS", resourceCulture);
            }
        }
        
        internal static string s_SUMMON_BEAR {
            get {
                return ResourceManager.GetString("s_SUMMON_BEAR", resourceCulture);
            }
        }
        
        internal static string s_SUMMON_HAWK {
            get {
                return ResourceManager.GetString("s_SUMMON_HAWK", resourceCulture);
            }
        }
        
        internal static string s_SUMMON_LAVA_SPAWN {
            get {
                return ResourceManager.GetString("s_SUMMON_LAVA_SPAWN", resourceCulture);
            }
        }
        
        internal static string s_SUMMON_MISHA {
            get {
                return ResourceManager.GetString("s_SUMMON_MISHA", resourceCulture);
            }
        }
        
        internal static string s_SUMMON_PRAWNS {
            get {
                return ResourceManager.GetString("s_SUMMON_PRAWNS", resourceCulture);
            }
        }
        
        internal static string s_SUMMON_QUILBEAST {
            get {
                return ResourceManager.GetString("s_SUMMON_QUILBEAST", resourceCulture);
            }
        }
        
        internal static string s_SUMMON_SEA_ELEMENTAL {
            get {
                return ResourceManager.GetString("s_SUMMON_SEA_ELEMENTAL", resourceCulture);
            }
        }
        
        internal static string s_SUMMON_WATER_ELEMENTAL {
            get {
                return ResourceManager.GetString("s_SUMMON_WATER_ELEMENTAL", resourceCulture);
            }
        }
        
        internal static string s_SUMMONED_PRAWN {
            get {
                return ResourceManager.GetString("s_SUMMONED_PRAWN", resourceCulture);
            }
        }
        
        internal static string s_SUMMONER {
            get {
                return ResourceManager.GetString("s_SUMMONER", resourceCulture);
            }
        }
        
        internal static string s_SUMMONING_RITUAL {
            get {
                return ResourceManager.GetString("s_SUMMONING_RITUAL", resourceCulture);
            }
        }
        
        internal static string s_SUN_KEY {
            get {
                return ResourceManager.GetString("s_SUN_KEY", resourceCulture);
            }
        }
        
        internal static string s_SUNDERING_BLADE {
            get {
                return ResourceManager.GetString("s_SUNDERING_BLADE", resourceCulture);
            }
        }
        
        internal static string s_SUPPORT_COLUMN {
            get {
                return ResourceManager.GetString("s_SUPPORT_COLUMN", resourceCulture);
            }
        }
        
        internal static string s_Swap_item_place_1 {
            get {
                return ResourceManager.GetString("s_Swap_item_place_1", resourceCulture);
            }
        }
        
        internal static string s_Swap_item_place_2 {
            get {
                return ResourceManager.GetString("s_Swap_item_place_2", resourceCulture);
            }
        }
        
        internal static string s_Swap_item_place_4 {
            get {
                return ResourceManager.GetString("s_Swap_item_place_4", resourceCulture);
            }
        }
        
        internal static string s_Swap_item_place_5 {
            get {
                return ResourceManager.GetString("s_Swap_item_place_5", resourceCulture);
            }
        }
        
        internal static string s_Swap_item_place_7 {
            get {
                return ResourceManager.GetString("s_Swap_item_place_7", resourceCulture);
            }
        }
        
        internal static string s_Swap_item_place_8 {
            get {
                return ResourceManager.GetString("s_Swap_item_place_8", resourceCulture);
            }
        }
        
        internal static string s_SWORDSMAN {
            get {
                return ResourceManager.GetString("s_SWORDSMAN", resourceCulture);
            }
        }
        
        internal static string s_SYLVANAS_WINDRUNNER {
            get {
                return ResourceManager.GetString("s_SYLVANAS_WINDRUNNER", resourceCulture);
            }
        }
        
        internal static string s_TALISMAN_OF_EVASION {
            get {
                return ResourceManager.GetString("s_TALISMAN_OF_EVASION", resourceCulture);
            }
        }
        
        internal static string s_TALISMAN_OF_THE_WILD {
            get {
                return ResourceManager.GetString("s_TALISMAN_OF_THE_WILD", resourceCulture);
            }
        }
        
        internal static string s_TANK_UPGRADE {
            get {
                return ResourceManager.GetString("s_TANK_UPGRADE", resourceCulture);
            }
        }
        
        internal static string s_TARGET {
            get {
                return ResourceManager.GetString("s_TARGET", resourceCulture);
            }
        }
        
        internal static string s_TAUNT {
            get {
                return ResourceManager.GetString("s_TAUNT", resourceCulture);
            }
        }
        
        internal static string s_TAUREN {
            get {
                return ResourceManager.GetString("s_TAUREN", resourceCulture);
            }
        }
        
        internal static string s_TAUREN_CHIEFTAIN {
            get {
                return ResourceManager.GetString("s_TAUREN_CHIEFTAIN", resourceCulture);
            }
        }
        
        internal static string s_TAUREN_TENT {
            get {
                return ResourceManager.GetString("s_TAUREN_TENT", resourceCulture);
            }
        }
        
        internal static string s_TAUREN_TOTEM {
            get {
                return ResourceManager.GetString("s_TAUREN_TOTEM", resourceCulture);
            }
        }
        
        internal static string s_TAVERN {
            get {
                return ResourceManager.GetString("s_TAVERN", resourceCulture);
            }
        }
        
        internal static string s_TEMPLE_OF_THE_DAMNED {
            get {
                return ResourceManager.GetString("s_TEMPLE_OF_THE_DAMNED", resourceCulture);
            }
        }
        
        internal static string s_TEMPLE_OF_TIDES {
            get {
                return ResourceManager.GetString("s_TEMPLE_OF_TIDES", resourceCulture);
            }
        }
        
        internal static string s_TENT {
            get {
                return ResourceManager.GetString("s_TENT", resourceCulture);
            }
        }
        
        internal static string s_TENTACLE {
            get {
                return ResourceManager.GetString("s_TENTACLE", resourceCulture);
            }
        }
        
        internal static string s_THARIFAS {
            get {
                return ResourceManager.GetString("s_THARIFAS", resourceCulture);
            }
        }
        
        internal static string s_THE_HEART_OF_SEARINOX {
            get {
                return ResourceManager.GetString("s_THE_HEART_OF_SEARINOX", resourceCulture);
            }
        }
        
        internal static string s_THE_LION_HORN_OF_STORMWIND {
            get {
                return ResourceManager.GetString("s_THE_LION_HORN_OF_STORMWIND", resourceCulture);
            }
        }
        
        internal static string s_THORNS_AURA {
            get {
                return ResourceManager.GetString("s_THORNS_AURA", resourceCulture);
            }
        }
        
        internal static string s_THUNDER_CLAP {
            get {
                return ResourceManager.GetString("s_THUNDER_CLAP", resourceCulture);
            }
        }
        
        internal static string s_THUNDER_HAWK {
            get {
                return ResourceManager.GetString("s_THUNDER_HAWK", resourceCulture);
            }
        }
        
        internal static string s_THUNDER_LIZARD {
            get {
                return ResourceManager.GetString("s_THUNDER_LIZARD", resourceCulture);
            }
        }
        
        internal static string s_THUNDER_LIZARD_EGG {
            get {
                return ResourceManager.GetString("s_THUNDER_LIZARD_EGG", resourceCulture);
            }
        }
        
        internal static string s_THUNDER_PHOENIX_EGG {
            get {
                return ResourceManager.GetString("s_THUNDER_PHOENIX_EGG", resourceCulture);
            }
        }
        
        internal static string s_THUNDERBLOOM_BULB {
            get {
                return ResourceManager.GetString("s_THUNDERBLOOM_BULB", resourceCulture);
            }
        }
        
        internal static string s_THUNDERLIZARD_DIAMOND {
            get {
                return ResourceManager.GetString("s_THUNDERLIZARD_DIAMOND", resourceCulture);
            }
        }
        
        internal static string s_TIDAL_GUARDIAN {
            get {
                return ResourceManager.GetString("s_TIDAL_GUARDIAN", resourceCulture);
            }
        }
        
        internal static string s_TIMBER_WOLF {
            get {
                return ResourceManager.GetString("s_TIMBER_WOLF", resourceCulture);
            }
        }
        
        internal static string s_TIMED_LIFE {
            get {
                return ResourceManager.GetString("s_TIMED_LIFE", resourceCulture);
            }
        }
        
        internal static string s_TINY_ALTAR_OF_KINGS {
            get {
                return ResourceManager.GetString("s_TINY_ALTAR_OF_KINGS", resourceCulture);
            }
        }
        
        internal static string s_TINY_BARRACKS {
            get {
                return ResourceManager.GetString("s_TINY_BARRACKS", resourceCulture);
            }
        }
        
        internal static string s_TINY_BLACKSMITH {
            get {
                return ResourceManager.GetString("s_TINY_BLACKSMITH", resourceCulture);
            }
        }
        
        internal static string s_TINY_CASTLE {
            get {
                return ResourceManager.GetString("s_TINY_CASTLE", resourceCulture);
            }
        }
        
        internal static string s_TINY_FARM {
            get {
                return ResourceManager.GetString("s_TINY_FARM", resourceCulture);
            }
        }
        
        internal static string s_TINY_GREAT_HALL {
            get {
                return ResourceManager.GetString("s_TINY_GREAT_HALL", resourceCulture);
            }
        }
        
        internal static string s_TINY_LUMBER_MILL {
            get {
                return ResourceManager.GetString("s_TINY_LUMBER_MILL", resourceCulture);
            }
        }
        
        internal static string s_TOMB_OF_RELICS {
            get {
                return ResourceManager.GetString("s_TOMB_OF_RELICS", resourceCulture);
            }
        }
    }
}
