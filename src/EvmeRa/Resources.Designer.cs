namespace EvmeRa.Properties {
    internal partial class Resources {
        
        internal static string s_GNOLL_ASSASSIN {
            get {
                return ResourceManager.GetString("s_GNOLL_ASSASSIN", resourceCulture);
            }
        }
        
        internal static string s_GNOLL_BRUTE {
            get {
                return ResourceManager.GetString("s_GNOLL_BRUTE", resourceCulture);
            }
        }
        
        internal static string s_GNOLL_HUT {
            get {
                return ResourceManager.GetString("s_GNOLL_HUT", resourceCulture);
            }
        }
        
        internal static string s_GNOLL_OVERSEER {
            get {
                return ResourceManager.GetString("s_GNOLL_OVERSEER", resourceCulture);
            }
        }
        
        internal static string s_GNOLL_POACHER {
            get {
                return ResourceManager.GetString("s_GNOLL_POACHER", resourceCulture);
            }
        }
        
        internal static string s_GNOLL_WARDEN {
            get {
                return ResourceManager.GetString("s_GNOLL_WARDEN", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_ALCHEMIST {
            get {
                return ResourceManager.GetString("s_GOBLIN_ALCHEMIST", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_BLASTER {
            get {
                return ResourceManager.GetString("s_GOBLIN_BLASTER", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_LABORATORY {
            get {
                return ResourceManager.GetString("s_GOBLIN_LABORATORY", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_LAND_MINE {
            get {
                return ResourceManager.GetString("s_GOBLIN_LAND_MINE", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_LAND_MINES {
            get {
                return ResourceManager.GetString("s_GOBLIN_LAND_MINES", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_MERCHANT {
            get {
                return ResourceManager.GetString("s_GOBLIN_MERCHANT", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_NIGHT_SCOPE {
            get {
                return ResourceManager.GetString("s_GOBLIN_NIGHT_SCOPE", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_SAPPER {
            get {
                return ResourceManager.GetString("s_GOBLIN_SAPPER", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_SHIPYARD {
            get {
                return ResourceManager.GetString("s_GOBLIN_SHIPYARD", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_SHREDDER {
            get {
                return ResourceManager.GetString("s_GOBLIN_SHREDDER", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_TINKER {
            get {
                return ResourceManager.GetString("s_GOBLIN_TINKER", resourceCulture);
            }
        }
        
        internal static string s_GOBLIN_ZEPPELIN {
            get {
                return ResourceManager.GetString("s_GOBLIN_ZEPPELIN", resourceCulture);
            }
        }
        
        internal static string s_GOLD {
            get {
                return ResourceManager.GetString("s_GOLD", resourceCulture);
            }
        }
        
        internal static string s_GOLD_COINS {
            get {
                return ResourceManager.GetString("s_GOLD_COINS", resourceCulture);
            }
        }
        
        internal static string s_GOLD_MINE {
            get {
                return ResourceManager.GetString("s_GOLD_MINE", resourceCulture);
            }
        }
        
        internal static string s_GOLD_MINE_ABILITY {
            get {
                return ResourceManager.GetString("s_GOLD_MINE_ABILITY", resourceCulture);
            }
        }
        
        internal static string s_Goldmine {
            get {
                return ResourceManager.GetString("s_Goldmine", resourceCulture);
            }
        }
        
        internal static string s_GRAIN_WAREHOUSE {
            get {
                return ResourceManager.GetString("s_GRAIN_WAREHOUSE", resourceCulture);
            }
        }
        
        internal static string s_GRANITE_GOLEM {
            get {
                return ResourceManager.GetString("s_GRANITE_GOLEM", resourceCulture);
            }
        }
        
        internal static string s_GRAVEYARD {
            get {
                return ResourceManager.GetString("s_GRAVEYARD", resourceCulture);
            }
        }
        
        internal static string s_GREAT_HALL {
            get {
                return ResourceManager.GetString("s_GREAT_HALL", resourceCulture);
            }
        }
        
        internal static string s_GREATER_DARK_MINION {
            get {
                return ResourceManager.GetString("s_GREATER_DARK_MINION", resourceCulture);
            }
        }
        
        internal static string s_GREATER_REPLENISHMENT_POTION {
            get {
                return ResourceManager.GetString("s_GREATER_REPLENISHMENT_POTION", resourceCulture);
            }
        }
        
        internal static string s_GREATER_SCROLL_OF_REPLENISHMENT {
            get {
                return ResourceManager.GetString("s_GREATER_SCROLL_OF_REPLENISHMENT", resourceCulture);
            }
        }
        
        internal static string s_GREATER_SPIRIT_BEAST {
            get {
                return ResourceManager.GetString("s_GREATER_SPIRIT_BEAST", resourceCulture);
            }
        }
        
        internal static string s_GREATER_VOIDWALKER {
            get {
                return ResourceManager.GetString("s_GREATER_VOIDWALKER", resourceCulture);
            }
        }
        
        internal static string s_GREEN_DRAGON {
            get {
                return ResourceManager.GetString("s_GREEN_DRAGON", resourceCulture);
            }
        }
        
        internal static string s_GREEN_DRAGON_ROOST {
            get {
                return ResourceManager.GetString("s_GREEN_DRAGON_ROOST", resourceCulture);
            }
        }
        
        internal static string s_GREEN_DRAGON_WHELP {
            get {
                return ResourceManager.GetString("s_GREEN_DRAGON_WHELP", resourceCulture);
            }
        }
        
        internal static string s_GREEN_DRAKE {
            get {
                return ResourceManager.GetString("s_GREEN_DRAKE", resourceCulture);
            }
        }
        
        internal static string s_GRIMOIRE_OF_SOULS {
            get {
                return ResourceManager.GetString("s_GRIMOIRE_OF_SOULS", resourceCulture);
            }
        }
        
        internal static string s_GROM {
            get {
                return ResourceManager.GetString("s_GROM", resourceCulture);
            }
        }
        
        internal static string s_Ground {
            get {
                return ResourceManager.GetString("s_Ground", resourceCulture);
            }
        }
        
        internal static string s_GRUNT {
            get {
                return ResourceManager.GetString("s_GRUNT", resourceCulture);
            }
        }
        
        internal static string s_GRYPHON_AVIARY {
            get {
                return ResourceManager.GetString("s_GRYPHON_AVIARY", resourceCulture);
            }
        }
        
        internal static string s_GRYPHON_RIDER {
            get {
                return ResourceManager.GetString("s_GRYPHON_RIDER", resourceCulture);
            }
        }
        
        internal static string s_GUARD_TOWER {
            get {
                return ResourceManager.GetString("s_GUARD_TOWER", resourceCulture);
            }
        }
        
        internal static string s_GUNPOWDER {
            get {
                return ResourceManager.GetString("s_GUNPOWDER", resourceCulture);
            }
        }
        
        internal static string s_HALLS_OF_THE_DEAD {
            get {
                return ResourceManager.GetString("s_HALLS_OF_THE_DEAD", resourceCulture);
            }
        }
        
        internal static string s_HARDENED_SKIN {
            get {
                return ResourceManager.GetString("s_HARDENED_SKIN", resourceCulture);
            }
        }
        
        internal static string s_HARPY_NEST {
            get {
                return ResourceManager.GetString("s_HARPY_NEST", resourceCulture);
            }
        }
        
        internal static string s_HARPY_QUEEN {
            get {
                return ResourceManager.GetString("s_HARPY_QUEEN", resourceCulture);
            }
        }
        
        internal static string s_HARPY_ROGUE {
            get {
                return ResourceManager.GetString("s_HARPY_ROGUE", resourceCulture);
            }
        }
        
        internal static string s_HARPY_SCOUT {
            get {
                return ResourceManager.GetString("s_HARPY_SCOUT", resourceCulture);
            }
        }
        
        internal static string s_HARPY_STORM_HAG {
            get {
                return ResourceManager.GetString("s_HARPY_STORM_HAG", resourceCulture);
            }
        }
        
        internal static string s_HARPY_WINDWITCH {
            get {
                return ResourceManager.GetString("s_HARPY_WINDWITCH", resourceCulture);
            }
        }
        
        internal static string s_HARVEST {
            get {
                return ResourceManager.GetString("s_HARVEST", resourceCulture);
            }
        }
        
        internal static string s_HAUNTED_GOLD_MINE {
            get {
                return ResourceManager.GetString("s_HAUNTED_GOLD_MINE", resourceCulture);
            }
        }
        
        internal static string s_HAWK {
            get {
                return ResourceManager.GetString("s_HAWK", resourceCulture);
            }
        }
        
        internal static string s_HEAL {
            get {
                return ResourceManager.GetString("s_HEAL", resourceCulture);
            }
        }
        
        internal static string s_HEALING_SALVE {
            get {
                return ResourceManager.GetString("s_HEALING_SALVE", resourceCulture);
            }
        }
        
        internal static string s_HEALING_SPRAY {
            get {
                return ResourceManager.GetString("s_HEALING_SPRAY", resourceCulture);
            }
        }
        
        internal static string s_HEALING_WARD {
            get {
                return ResourceManager.GetString("s_HEALING_WARD", resourceCulture);
            }
        }
        
        internal static string s_HEALING_WARD_AURA {
            get {
                return ResourceManager.GetString("s_HEALING_WARD_AURA", resourceCulture);
            }
        }
        
        internal static string s_HEALING_WARDS {
            get {
                return ResourceManager.GetString("s_HEALING_WARDS", resourceCulture);
            }
        }
        
        internal static string s_HEALING_WAVE {
            get {
                return ResourceManager.GetString("s_HEALING_WAVE", resourceCulture);
            }
        }
        
        internal static string s_HEALTH_STONE {
            get {
                return ResourceManager.GetString("s_HEALTH_STONE", resourceCulture);
            }
        }
        
        internal static string s_HEART_OF_ASZUNE {
            get {
                return ResourceManager.GetString("s_HEART_OF_ASZUNE", resourceCulture);
            }
        }
        
        internal static string s_HELM_OF_BATTLETHIRST {
            get {
                return ResourceManager.GetString("s_HELM_OF_BATTLETHIRST", resourceCulture);
            }
        }
        
        internal static string s_HELM_OF_VALOR {
            get {
                return ResourceManager.GetString("s_HELM_OF_VALOR", resourceCulture);
            }
        }
        
        internal static string s_HERETIC {
            get {
                return ResourceManager.GetString("s_HERETIC", resourceCulture);
            }
        }
        
        internal static string s_HERMIT_CRAB {
            get {
                return ResourceManager.GetString("s_HERMIT_CRAB", resourceCulture);
            }
        }
        
        internal static string s_HERO {
            get {
                return ResourceManager.GetString("s_HERO", resourceCulture);
            }
        }
        
        internal static string s_HERO_ABILITIES {
            get {
                return ResourceManager.GetString("s_HERO_ABILITIES", resourceCulture);
            }
        }
        
        internal static string s_HERO_DISSIPATE {
            get {
                return ResourceManager.GetString("s_HERO_DISSIPATE", resourceCulture);
            }
        }
        
        internal static string s_HEX {
            get {
                return ResourceManager.GetString("s_HEX", resourceCulture);
            }
        }
        
        internal static string s_HIGH_ELF {
            get {
                return ResourceManager.GetString("s_HIGH_ELF", resourceCulture);
            }
        }
        
        internal static string s_HIGH_ELVEN_BARRACKS {
            get {
                return ResourceManager.GetString("s_HIGH_ELVEN_BARRACKS", resourceCulture);
            }
        }
        
        internal static string s_HIGH_ELVEN_FARM {
            get {
                return ResourceManager.GetString("s_HIGH_ELVEN_FARM", resourceCulture);
            }
        }
        
        internal static string s_HIGH_ELVEN_GUARD_TOWER {
            get {
                return ResourceManager.GetString("s_HIGH_ELVEN_GUARD_TOWER", resourceCulture);
            }
        }
        
        internal static string s_HIPPOGRYPH {
            get {
                return ResourceManager.GetString("s_HIPPOGRYPH", resourceCulture);
            }
        }
        
        internal static string s_HIPPOGRYPH_RIDER {
            get {
                return ResourceManager.GetString("s_HIPPOGRYPH_RIDER", resourceCulture);
            }
        }
        
        internal static string s_HIPPOGRYPH_TAMING {
            get {
                return ResourceManager.GetString("s_HIPPOGRYPH_TAMING", resourceCulture);
            }
        }
        
        internal static string s_Hold_position {
            get {
                return ResourceManager.GetString("s_Hold_position", resourceCulture);
            }
        }
        
        internal static string s_HOLY_LIGHT {
            get {
                return ResourceManager.GetString("s_HOLY_LIGHT", resourceCulture);
            }
        }
        
        internal static string s_HOOD_OF_CUNNING {
            get {
                return ResourceManager.GetString("s_HOOD_OF_CUNNING", resourceCulture);
            }
        }
        
        internal static string s_HORN_OF_CENARIUS {
            get {
                return ResourceManager.GetString("s_HORN_OF_CENARIUS", resourceCulture);
            }
        }
        
        internal static string s_HORN_OF_CENARIUS_PEDESTAL {
            get {
                return ResourceManager.GetString("s_HORN_OF_CENARIUS_PEDESTAL", resourceCulture);
            }
        }
        
        internal static string s_HORN_OF_THE_CLOUDS {
            get {
                return ResourceManager.GetString("s_HORN_OF_THE_CLOUDS", resourceCulture);
            }
        }
        
        internal static string s_HOWL_OF_TERROR {
            get {
                return ResourceManager.GetString("s_HOWL_OF_TERROR", resourceCulture);
            }
        }
        
        internal static string s_HUMAN_ARMOR {
            get {
                return ResourceManager.GetString("s_HUMAN_ARMOR", resourceCulture);
            }
        }
        
        internal static string s_HUMAN_FLAG {
            get {
                return ResourceManager.GetString("s_HUMAN_FLAG", resourceCulture);
            }
        }
        
        internal static string s_HUMAN_SHIPYARD {
            get {
                return ResourceManager.GetString("s_HUMAN_SHIPYARD", resourceCulture);
            }
        }
        
        internal static string s_HUNTERS_HALL {
            get {
                return ResourceManager.GetString("s_HUNTERS_HALL", resourceCulture);
            }
        }
        
        internal static string s_HUNTRESS {
            get {
                return ResourceManager.GetString("s_HUNTRESS", resourceCulture);
            }
        }
        
        internal static string s_HURL_BOULDER {
            get {
                return ResourceManager.GetString("s_HURL_BOULDER", resourceCulture);
            }
        }
        
        internal static string s_HYDRA {
            get {
                return ResourceManager.GetString("s_HYDRA", resourceCulture);
            }
        }
        
        internal static string s_HYDRA_HATCHLING {
            get {
                return ResourceManager.GetString("s_HYDRA_HATCHLING", resourceCulture);
            }
        }
        
        internal static string s_HYDRALISK {
            get {
                return ResourceManager.GetString("s_HYDRALISK", resourceCulture);
            }
        }
        
        internal static string s_HYDROMANCER {
            get {
                return ResourceManager.GetString("s_HYDROMANCER", resourceCulture);
            }
        }
        
        internal static string s_ICE_REVENANT {
            get {
                return ResourceManager.GetString("s_ICE_REVENANT", resourceCulture);
            }
        }
        
        internal static string s_ICE_SHARD {
            get {
                return ResourceManager.GetString("s_ICE_SHARD", resourceCulture);
            }
        }
        
        internal static string s_ICE_TROLL {
            get {
                return ResourceManager.GetString("s_ICE_TROLL", resourceCulture);
            }
        }
        
        internal static string s_ICE_TROLL_BERSERKER {
            get {
                return ResourceManager.GetString("s_ICE_TROLL_BERSERKER", resourceCulture);
            }
        }
        
        internal static string s_ICE_TROLL_HIGH_PRIEST {
            get {
                return ResourceManager.GetString("s_ICE_TROLL_HIGH_PRIEST", resourceCulture);
            }
        }
        
        internal static string s_ICE_TROLL_HUT {
            get {
                return ResourceManager.GetString("s_ICE_TROLL_HUT", resourceCulture);
            }
        }
        
        internal static string s_ICE_TROLL_PRIEST {
            get {
                return ResourceManager.GetString("s_ICE_TROLL_PRIEST", resourceCulture);
            }
        }
        
        internal static string s_ICE_TROLL_TRAPPER {
            get {
                return ResourceManager.GetString("s_ICE_TROLL_TRAPPER", resourceCulture);
            }
        }
        
        internal static string s_ICE_TROLL_WARLORD {
            get {
                return ResourceManager.GetString("s_ICE_TROLL_WARLORD", resourceCulture);
            }
        }
        
        internal static string s_ICECROWN_OBELISK {
            get {
                return ResourceManager.GetString("s_ICECROWN_OBELISK", resourceCulture);
            }
        }
        
        internal static string s_ICETUSK_MAMMOTH {
            get {
                return ResourceManager.GetString("s_ICETUSK_MAMMOTH", resourceCulture);
            }
        }
        
        internal static string s_ICY_TREASURE_BOX {
            get {
                return ResourceManager.GetString("s_ICY_TREASURE_BOX", resourceCulture);
            }
        }
        
        internal static string s_IMMOLATION {
            get {
                return ResourceManager.GetString("s_IMMOLATION", resourceCulture);
            }
        }
        
        internal static string s_IMPALE {
            get {
                return ResourceManager.GetString("s_IMPALE", resourceCulture);
            }
        }
        
        internal static string s_IMPROVED_BOWS {
            get {
                return ResourceManager.GetString("s_IMPROVED_BOWS", resourceCulture);
            }
        }
        
        internal static string s_INCINERATE {
            get {
                return ResourceManager.GetString("s_INCINERATE", resourceCulture);
            }
        }
        
        internal static string s_INCREASE_AGILITY {
            get {
                return ResourceManager.GetString("s_INCREASE_AGILITY", resourceCulture);
            }
        }
        
        internal static string s_INCREASE_INTELLIGENCE {
            get {
                return ResourceManager.GetString("s_INCREASE_INTELLIGENCE", resourceCulture);
            }
        }
        
        internal static string s_INCREASE_STRENGTH {
            get {
                return ResourceManager.GetString("s_INCREASE_STRENGTH", resourceCulture);
            }
        }
        
        internal static string s_INFECTED_GRANARY {
            get {
                return ResourceManager.GetString("s_INFECTED_GRANARY", resourceCulture);
            }
        }
        
        internal static string s_INFERNAL {
            get {
                return ResourceManager.GetString("s_INFERNAL", resourceCulture);
            }
        }
        
        internal static string s_INFERNAL_CONTRAPTION {
            get {
                return ResourceManager.GetString("s_INFERNAL_CONTRAPTION", resourceCulture);
            }
        }
        
        internal static string s_INFERNAL_JUGGERNAUT {
            get {
                return ResourceManager.GetString("s_INFERNAL_JUGGERNAUT", resourceCulture);
            }
        }
        
        internal static string s_INFERNAL_MACHINE {
            get {
                return ResourceManager.GetString("s_INFERNAL_MACHINE", resourceCulture);
            }
        }
        
        internal static string s_INFERNO {
            get {
                return ResourceManager.GetString("s_INFERNO", resourceCulture);
            }
        }
        
        internal static string s_INFERNO_STONE {
            get {
                return ResourceManager.GetString("s_INFERNO_STONE", resourceCulture);
            }
        }
        
        internal static string s_INFO {
            get {
                return ResourceManager.GetString("s_INFO", resourceCulture);
            }
        }
        
        internal static string s_INNER_FIRE {
            get {
                return ResourceManager.GetString("s_INNER_FIRE", resourceCulture);
            }
        }
        
        internal static string s_INVENTORY {
            get {
                return ResourceManager.GetString("s_INVENTORY", resourceCulture);
            }
        }
        
        internal static string s_INVISIBILITY {
            get {
                return ResourceManager.GetString("s_INVISIBILITY", resourceCulture);
            }
        }
        
        internal static string s_INVISIBILITY_EXTRA {
            get {
                return ResourceManager.GetString("s_INVISIBILITY_EXTRA", resourceCulture);
            }
        }
        
        internal static string s_INVULNERABLE {
            get {
                return ResourceManager.GetString("s_INVULNERABLE", resourceCulture);
            }
        }
        
        internal static string s_IRONWOOD_BRANCH {
            get {
                return ResourceManager.GetString("s_IRONWOOD_BRANCH", resourceCulture);
            }
        }
        
        internal static string s_ITEM_AGILITY_GAIN {
            get {
                return ResourceManager.GetString("s_ITEM_AGILITY_GAIN", resourceCulture);
            }
        }
        
        internal static string s_ITEM_AREA_DETECTION {
            get {
                return ResourceManager.GetString("s_ITEM_AREA_DETECTION", resourceCulture);
            }
        }
        
        internal static string s_ITEM_AREA_HEAL {
            get {
                return ResourceManager.GetString("s_ITEM_AREA_HEAL", resourceCulture);
            }
        }
        
        internal static string s_ITEM_AREA_HEALING {
            get {
                return ResourceManager.GetString("s_ITEM_AREA_HEALING", resourceCulture);
            }
        }
        
        internal static string s_ITEM_AREA_TREE {
            get {
                return ResourceManager.GetString("s_ITEM_AREA_TREE", resourceCulture);
            }
        }
        
        internal static string s_ITEM_ARMOR_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_ARMOR_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_ATTACK_BLACK_ARROW_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_ATTACK_BLACK_ARROW_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_ATTACK_CORRUPTION_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_ATTACK_CORRUPTION_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_ATTACK_FIRE_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_ATTACK_FIRE_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_ATTACK_FROST_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_ATTACK_FROST_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_ATTACK_LIGHTNING_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_ATTACK_LIGHTNING_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_ATTACK_POISON_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_ATTACK_POISON_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_CAPTURE_THE_FLAG {
            get {
                return ResourceManager.GetString("s_ITEM_CAPTURE_THE_FLAG", resourceCulture);
            }
        }
        
        internal static string s_ITEM_CHANGE_TIME_OF_DAY {
            get {
                return ResourceManager.GetString("s_ITEM_CHANGE_TIME_OF_DAY", resourceCulture);
            }
        }
        
        internal static string s_ITEM_DAMAGE_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_DAMAGE_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_DISPEL {
            get {
                return ResourceManager.GetString("s_ITEM_DISPEL", resourceCulture);
            }
        }
        
        internal static string s_ITEM_EXPERIENCE_GAIN {
            get {
                return ResourceManager.GetString("s_ITEM_EXPERIENCE_GAIN", resourceCulture);
            }
        }
        
        internal static string s_ITEM_HEALING {
            get {
                return ResourceManager.GetString("s_ITEM_HEALING", resourceCulture);
            }
        }
        
        internal static string s_ITEM_ILLUSIONS {
            get {
                return ResourceManager.GetString("s_ITEM_ILLUSIONS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_INT {
            get {
                return ResourceManager.GetString("s_ITEM_INT", resourceCulture);
            }
        }
        
        internal static string s_ITEM_INTELLIGENCE_GAIN {
            get {
                return ResourceManager.GetString("s_ITEM_INTELLIGENCE_GAIN", resourceCulture);
            }
        }
        
        internal static string s_ITEM_LEVEL_GAIN {
            get {
                return ResourceManager.GetString("s_ITEM_LEVEL_GAIN", resourceCulture);
            }
        }
        
        internal static string s_ITEM_MANA_REGAIN {
            get {
                return ResourceManager.GetString("s_ITEM_MANA_REGAIN", resourceCulture);
            }
        }
        
        internal static string s_ITEM_MANA_REGENERATION {
            get {
                return ResourceManager.GetString("s_ITEM_MANA_REGENERATION", resourceCulture);
            }
        }
        
        internal static string s_ITEM_RECALL {
            get {
                return ResourceManager.GetString("s_ITEM_RECALL", resourceCulture);
            }
        }
        
        internal static string s_ITEM_REINCARNATION {
            get {
                return ResourceManager.GetString("s_ITEM_REINCARNATION", resourceCulture);
            }
        }
        
        internal static string s_ITEM_SIGHT_RANGE_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_SIGHT_RANGE_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_SOUL_POSSESSION {
            get {
                return ResourceManager.GetString("s_ITEM_SOUL_POSSESSION", resourceCulture);
            }
        }
        
        internal static string s_ITEM_SOUL_THEFT {
            get {
                return ResourceManager.GetString("s_ITEM_SOUL_THEFT", resourceCulture);
            }
        }
        
        internal static string s_ITEM_STRENGTH_GAIN {
            get {
                return ResourceManager.GetString("s_ITEM_STRENGTH_GAIN", resourceCulture);
            }
        }
        
        internal static string s_ITEM_TEMPORARY_AREA_ARMOR_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_TEMPORARY_AREA_ARMOR_BONUS", resourceCulture);
            }
        }
        
        internal static string s_ITEM_TEMPORARY_INVISIBILITY {
            get {
                return ResourceManager.GetString("s_ITEM_TEMPORARY_INVISIBILITY", resourceCulture);
            }
        }
        
        internal static string s_ITEM_TEMPORARY_INVULNERABILITY {
            get {
                return ResourceManager.GetString("s_ITEM_TEMPORARY_INVULNERABILITY", resourceCulture);
            }
        }
        
        internal static string s_ITEM_TEMPORARY_SPEED_BONUS {
            get {
                return ResourceManager.GetString("s_ITEM_TEMPORARY_SPEED_BONUS", resourceCulture);
            }
        }
        
        internal static string s_IVORY_TOWER {
            get {
                return ResourceManager.GetString("s_IVORY_TOWER", resourceCulture);
            }
        }
        
        internal static string s_JADE_RING {
            get {
                return ResourceManager.GetString("s_JADE_RING", resourceCulture);
            }
        }
        
        internal static string s_JAILOR_KASSAN {
            get {
                return ResourceManager.GetString("s_JAILOR_KASSAN", resourceCulture);
            }
        }
        
        internal static string s_JUNGLE_STALKER {
            get {
                return ResourceManager.GetString("s_JUNGLE_STALKER", resourceCulture);
            }
        }
        
        internal static string s_KABOOM {
            get {
                return ResourceManager.GetString("s_KABOOM", resourceCulture);
            }
        }
        
        internal static string s_KEEP {
            get {
                return ResourceManager.GetString("s_KEEP", resourceCulture);
            }
        }
        
        internal static string s_KEEPER_OF_THE_GROVE {
            get {
                return ResourceManager.GetString("s_KEEPER_OF_THE_GROVE", resourceCulture);
            }
        }
        
        internal static string s_KEG_OF_ALE {
            get {
                return ResourceManager.GetString("s_KEG_OF_ALE", resourceCulture);
            }
        }
        
        internal static string s_KEG_OF_THUNDERWATER {
            get {
                return ResourceManager.GetString("s_KEG_OF_THUNDERWATER", resourceCulture);
            }
        }
        
        internal static string s_KELENS_DAGGER_OF_ESCAPE {
            get {
                return ResourceManager.GetString("s_KELENS_DAGGER_OF_ESCAPE", resourceCulture);
            }
        }
        
        internal static string s_KELTHUZAD {
            get {
                return ResourceManager.GetString("s_KELTHUZAD", resourceCulture);
            }
        }
        
        internal static string s_KEY_OF_THREE_MOONS {
            get {
                return ResourceManager.GetString("s_KEY_OF_THREE_MOONS", resourceCulture);
            }
        }
        
        internal static string s_KHADGARS_GEM_OF_HEALTH {
            get {
                return ResourceManager.GetString("s_KHADGARS_GEM_OF_HEALTH", resourceCulture);
            }
        }
        
        internal static string s_KHADGARS_PIPE_OF_INSIGHT {
            get {
                return ResourceManager.GetString("s_KHADGARS_PIPE_OF_INSIGHT", resourceCulture);
            }
        }
        
        internal static string s_KILLMAIM {
            get {
                return ResourceManager.GetString("s_KILLMAIM", resourceCulture);
            }
        }
        
        internal static string s_KNIGHT {
            get {
                return ResourceManager.GetString("s_KNIGHT", resourceCulture);
            }
        }
        
        internal static string s_KOBOLD {
            get {
                return ResourceManager.GetString("s_KOBOLD", resourceCulture);
            }
        }
        
        internal static string s_KOBOLD_GEOMANCER {
            get {
                return ResourceManager.GetString("s_KOBOLD_GEOMANCER", resourceCulture);
            }
        }
        
        internal static string s_KOBOLD_SHOVELER {
            get {
                return ResourceManager.GetString("s_KOBOLD_SHOVELER", resourceCulture);
            }
        }
        
        internal static string s_KOBOLD_TASKMASTER {
            get {
                return ResourceManager.GetString("s_KOBOLD_TASKMASTER", resourceCulture);
            }
        }
        
        internal static string s_KOBOLD_TUNNELER {
            get {
                return ResourceManager.GetString("s_KOBOLD_TUNNELER", resourceCulture);
            }
        }
        
        internal static string s_KODO_BEAST {
            get {
                return ResourceManager.GetString("s_KODO_BEAST", resourceCulture);
            }
        }
        
        internal static string s_LAVA_SPAWN {
            get {
                return ResourceManager.GetString("s_LAVA_SPAWN", resourceCulture);
            }
        }
        
        internal static string s_LEGION_DOOM_HORN {
            get {
                return ResourceManager.GetString("s_LEGION_DOOM_HORN", resourceCulture);
            }
        }
        
        internal static string s_LESSER_CLARITY_POTION {
            get {
                return ResourceManager.GetString("s_LESSER_CLARITY_POTION", resourceCulture);
            }
        }
        
        internal static string s_LESSER_DARK_MINION {
            get {
                return ResourceManager.GetString("s_LESSER_DARK_MINION", resourceCulture);
            }
        }
        
        internal static string s_LESSER_REPLENISHMENT_POTION {
            get {
                return ResourceManager.GetString("s_LESSER_REPLENISHMENT_POTION", resourceCulture);
            }
        }
        
        internal static string s_LESSER_SCROLL_OF_REPLENISHMENT {
            get {
                return ResourceManager.GetString("s_LESSER_SCROLL_OF_REPLENISHMENT", resourceCulture);
            }
        }
        
        internal static string s_LESSER_SPIRIT_BEAST {
            get {
                return ResourceManager.GetString("s_LESSER_SPIRIT_BEAST", resourceCulture);
            }
        }
        
        internal static string s_LESSER_VOIDWALKER {
            get {
                return ResourceManager.GetString("s_LESSER_VOIDWALKER", resourceCulture);
            }
        }
        
        internal static string s_LICH {
            get {
                return ResourceManager.GetString("s_LICH", resourceCulture);
            }
        }
        
        internal static string s_LICH_KING {
            get {
                return ResourceManager.GetString("s_LICH_KING", resourceCulture);
            }
        }
    }
}
