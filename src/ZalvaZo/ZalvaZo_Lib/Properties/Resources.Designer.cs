namespace EvmeRa.Properties
{
    internal partial class Resources {
        internal static string s_TOME_OF_AGILITY
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_AGILITY", resourceCulture);
            }
        }
        internal static string s_TOME_OF_EXPERIENCE
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_EXPERIENCE", resourceCulture);
            }
        }
        internal static string s_TOME_OF_GREATER_EXPERIENCE
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_GREATER_EXPERIENCE", resourceCulture);
            }
        }
        internal static string s_TOME_OF_INTELLIGENCE
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_INTELLIGENCE", resourceCulture);
            }
        }
        internal static string s_TOME_OF_KNOWLEDGE
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_KNOWLEDGE", resourceCulture);
            }
        }
        internal static string s_TOME_OF_POWER
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_POWER", resourceCulture);
            }
        }
        internal static string s_TOME_OF_RETRAINING
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_RETRAINING", resourceCulture);
            }
        }
        internal static string s_TOME_OF_SACRIFICES
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_SACRIFICES", resourceCulture);
            }
        }
        internal static string s_TOME_OF_STRENGTH
        {
            get
            {
                return ResourceManager.GetString("s_TOME_OF_STRENGTH", resourceCulture);
            }
        }
        internal static string s_TORNADO
        {
            get
            {
                return ResourceManager.GetString("s_TORNADO", resourceCulture);
            }
        }
        internal static string s_TORNADO_DAMAGE
        {
            get
            {
                return ResourceManager.GetString("s_TORNADO_DAMAGE", resourceCulture);
            }
        }
        internal static string s_TORNADO_SPIN
        {
            get
            {
                return ResourceManager.GetString("s_TORNADO_SPIN", resourceCulture);
            }
        }
        internal static string s_TORNADO_WANDER
        {
            get
            {
                return ResourceManager.GetString("s_TORNADO_WANDER", resourceCulture);
            }
        }
        internal static string s_TOTEM_OF_MIGHT
        {
            get
            {
                return ResourceManager.GetString("s_TOTEM_OF_MIGHT", resourceCulture);
            }
        }
        internal static string s_TOWN_HALL
        {
            get
            {
                return ResourceManager.GetString("s_TOWN_HALL", resourceCulture);
            }
        }
        internal static string s_TRACKING
        {
            get
            {
                return ResourceManager.GetString("s_TRACKING", resourceCulture);
            }
        }
        internal static string s_TRANQUILITY
        {
            get
            {
                return ResourceManager.GetString("s_TRANQUILITY", resourceCulture);
            }
        }
        internal static string s_Transform_bear_DotC
        {
            get
            {
                return ResourceManager.GetString("s_Transform_bear_DotC", resourceCulture);
            }
        }
        internal static string s_Transform_DotC_bear
        {
            get
            {
                return ResourceManager.GetString("s_Transform_DotC_bear", resourceCulture);
            }
        }
        internal static string s_Transform_from_crow_form
        {
            get
            {
                return ResourceManager.GetString("s_Transform_from_crow_form", resourceCulture);
            }
        }
        internal static string s_Transform_gargoyle_stone
        {
            get
            {
                return ResourceManager.GetString("s_Transform_gargoyle_stone", resourceCulture);
            }
        }
        internal static string s_Transform_into_crow_form
        {
            get
            {
                return ResourceManager.GetString("s_Transform_into_crow_form", resourceCulture);
            }
        }
        internal static string s_Transform_stone_gargoyle
        {
            get
            {
                return ResourceManager.GetString("s_Transform_stone_gargoyle", resourceCulture);
            }
        }
        internal static string s_Transform_to_Corporeal_Form
        {
            get
            {
                return ResourceManager.GetString("s_Transform_to_Corporeal_Form", resourceCulture);
            }
        }
        internal static string s_Transform_to_Ethereal_Form
        {
            get
            {
                return ResourceManager.GetString("s_Transform_to_Ethereal_Form", resourceCulture);
            }
        }
        internal static string s_TRANSMUTE
        {
            get
            {
                return ResourceManager.GetString("s_TRANSMUTE", resourceCulture);
            }
        }
        internal static string s_TRANSPORT_SHIP
        {
            get
            {
                return ResourceManager.GetString("s_TRANSPORT_SHIP", resourceCulture);
            }
        }
        internal static string s_TREANT
        {
            get
            {
                return ResourceManager.GetString("s_TREANT", resourceCulture);
            }
        }
        internal static string s_TREE
        {
            get
            {
                return ResourceManager.GetString("s_TREE", resourceCulture);
            }
        }
        internal static string s_TREE_OF_AGES
        {
            get
            {
                return ResourceManager.GetString("s_TREE_OF_AGES", resourceCulture);
            }
        }
        internal static string s_TREE_OF_ETERNITY
        {
            get
            {
                return ResourceManager.GetString("s_TREE_OF_ETERNITY", resourceCulture);
            }
        }
        internal static string s_TREE_OF_LIFE
        {
            get
            {
                return ResourceManager.GetString("s_TREE_OF_LIFE", resourceCulture);
            }
        }
        internal static string s_TREE_OF_LIFE_UPGRADE
        {
            get
            {
                return ResourceManager.GetString("s_TREE_OF_LIFE_UPGRADE", resourceCulture);
            }
        }
        internal static string s_TROLL_BATRIDER
        {
            get
            {
                return ResourceManager.GetString("s_TROLL_BATRIDER", resourceCulture);
            }
        }
        internal static string s_TROLL_BERSERKER
        {
            get
            {
                return ResourceManager.GetString("s_TROLL_BERSERKER", resourceCulture);
            }
        }
        internal static string s_TROLL_HEADHUNTER
        {
            get
            {
                return ResourceManager.GetString("s_TROLL_HEADHUNTER", resourceCulture);
            }
        }
        internal static string s_TROLL_REGENERATION
        {
            get
            {
                return ResourceManager.GetString("s_TROLL_REGENERATION", resourceCulture);
            }
        }
        internal static string s_TROLL_WITCH_DOCTOR
        {
            get
            {
                return ResourceManager.GetString("s_TROLL_WITCH_DOCTOR", resourceCulture);
            }
        }
        internal static string s_TRUE_SIGHT
        {
            get
            {
                return ResourceManager.GetString("s_TRUE_SIGHT", resourceCulture);
            }
        }
        internal static string s_TRUESHOT_AURA
        {
            get
            {
                return ResourceManager.GetString("s_TRUESHOT_AURA", resourceCulture);
            }
        }
        internal static string s_TURRET
        {
            get
            {
                return ResourceManager.GetString("s_TURRET", resourceCulture);
            }
        }
        internal static string s_TUSKARR_CHIEFTAIN
        {
            get
            {
                return ResourceManager.GetString("s_TUSKARR_CHIEFTAIN", resourceCulture);
            }
        }
        internal static string s_TUSKARR_FIGHTER
        {
            get
            {
                return ResourceManager.GetString("s_TUSKARR_FIGHTER", resourceCulture);
            }
        }
        internal static string s_TUSKARR_HEALER
        {
            get
            {
                return ResourceManager.GetString("s_TUSKARR_HEALER", resourceCulture);
            }
        }
        internal static string s_TUSKARR_SORCERER
        {
            get
            {
                return ResourceManager.GetString("s_TUSKARR_SORCERER", resourceCulture);
            }
        }
        internal static string s_TUSKARR_SPEARMAN
        {
            get
            {
                return ResourceManager.GetString("s_TUSKARR_SPEARMAN", resourceCulture);
            }
        }
        internal static string s_TUSKARR_TRAPPER
        {
            get
            {
                return ResourceManager.GetString("s_TUSKARR_TRAPPER", resourceCulture);
            }
        }
        internal static string s_TUSKARR_WARRIOR
        {
            get
            {
                return ResourceManager.GetString("s_TUSKARR_WARRIOR", resourceCulture);
            }
        }
        internal static string s_ULTRAVISION
        {
            get
            {
                return ResourceManager.GetString("s_ULTRAVISION", resourceCulture);
            }
        }
        internal static string s_UNBROKEN_DARKHUNTER
        {
            get
            {
                return ResourceManager.GetString("s_UNBROKEN_DARKHUNTER", resourceCulture);
            }
        }
        internal static string s_UNBROKEN_DARKWEAVER
        {
            get
            {
                return ResourceManager.GetString("s_UNBROKEN_DARKWEAVER", resourceCulture);
            }
        }
        internal static string s_UNBROKEN_RAGER
        {
            get
            {
                return ResourceManager.GetString("s_UNBROKEN_RAGER", resourceCulture);
            }
        }
        internal static string s_UNBURROW
        {
            get
            {
                return ResourceManager.GetString("s_UNBURROW", resourceCulture);
            }
        }
        internal static string s_UNDEAD_BARGE
        {
            get
            {
                return ResourceManager.GetString("s_UNDEAD_BARGE", resourceCulture);
            }
        }
        internal static string s_UNDEAD_FLAG
        {
            get
            {
                return ResourceManager.GetString("s_UNDEAD_FLAG", resourceCulture);
            }
        }
        internal static string s_UNDEAD_SHIPYARD
        {
            get
            {
                return ResourceManager.GetString("s_UNDEAD_SHIPYARD", resourceCulture);
            }
        }
        internal static string s_UNHOLY_ARMOR
        {
            get
            {
                return ResourceManager.GetString("s_UNHOLY_ARMOR", resourceCulture);
            }
        }
        internal static string s_UNHOLY_AURA
        {
            get
            {
                return ResourceManager.GetString("s_UNHOLY_AURA", resourceCulture);
            }
        }
        internal static string s_UNHOLY_FRENZY
        {
            get
            {
                return ResourceManager.GetString("s_UNHOLY_FRENZY", resourceCulture);
            }
        }
        internal static string s_UNHOLY_STRENGTH
        {
            get
            {
                return ResourceManager.GetString("s_UNHOLY_STRENGTH", resourceCulture);
            }
        }
        internal static string s_UNIT_INVENTORY
        {
            get
            {
                return ResourceManager.GetString("s_UNIT_INVENTORY", resourceCulture);
            }
        }
        internal static string s_UNLOAD
        {
            get
            {
                return ResourceManager.GetString("s_UNLOAD", resourceCulture);
            }
        }
        internal static string s_Unload_all_units
        {
            get
            {
                return ResourceManager.GetString("s_Unload_all_units", resourceCulture);
            }
        }
        internal static string s_UNLOAD_CORPSES
        {
            get
            {
                return ResourceManager.GetString("s_UNLOAD_CORPSES", resourceCulture);
            }
        }
        internal static string s_UNLOAD_INSTANT
        {
            get
            {
                return ResourceManager.GetString("s_UNLOAD_INSTANT", resourceCulture);
            }
        }
        internal static string s_UNSTABLE_CONCOCTION
        {
            get
            {
                return ResourceManager.GetString("s_UNSTABLE_CONCOCTION", resourceCulture);
            }
        }
        internal static string s_UNSUMMON
        {
            get
            {
                return ResourceManager.GetString("s_UNSUMMON", resourceCulture);
            }
        }
        internal static string s_UNSUMMON_BUILDING
        {
            get
            {
                return ResourceManager.GetString("s_UNSUMMON_BUILDING", resourceCulture);
            }
        }
        internal static string s_UPROOT
        {
            get
            {
                return ResourceManager.GetString("s_UPROOT", resourceCulture);
            }
        }
        internal static string s_URN_OF_KING_TERENAS
        {
            get
            {
                return ResourceManager.GetString("s_URN_OF_KING_TERENAS", resourceCulture);
            }
        }
        internal static string s_Use_item_place_1
        {
            get
            {
                return ResourceManager.GetString("s_Use_item_place_1", resourceCulture);
            }
        }
        internal static string s_Use_item_place_2
        {
            get
            {
                return ResourceManager.GetString("s_Use_item_place_2", resourceCulture);
            }
        }
        internal static string s_Use_item_place_4
        {
            get
            {
                return ResourceManager.GetString("s_Use_item_place_4", resourceCulture);
            }
        }
        internal static string s_Use_item_place_5
        {
            get
            {
                return ResourceManager.GetString("s_Use_item_place_5", resourceCulture);
            }
        }
        internal static string s_Use_item_place_7
        {
            get
            {
                return ResourceManager.GetString("s_Use_item_place_7", resourceCulture);
            }
        }
        internal static string s_Use_item_place_8
        {
            get
            {
                return ResourceManager.GetString("s_Use_item_place_8", resourceCulture);
            }
        }
        internal static string s_VAMPIRIC_AURA
        {
            get
            {
                return ResourceManager.GetString("s_VAMPIRIC_AURA", resourceCulture);
            }
        }
        internal static string s_VAMPIRIC_POTION
        {
            get
            {
                return ResourceManager.GetString("s_VAMPIRIC_POTION", resourceCulture);
            }
        }
        internal static string s_VENGEANCE
        {
            get
            {
                return ResourceManager.GetString("s_VENGEANCE", resourceCulture);
            }
        }
        internal static string s_VENOM
        {
            get
            {
                return ResourceManager.GetString("s_VENOM", resourceCulture);
            }
        }
        internal static string s_VILE_TEMPTRESS
        {
            get
            {
                return ResourceManager.GetString("s_VILE_TEMPTRESS", resourceCulture);
            }
        }
        internal static string s_VILE_TORMENTOR
        {
            get
            {
                return ResourceManager.GetString("s_VILE_TORMENTOR", resourceCulture);
            }
        }
        internal static string s_VILLAGER
        {
            get
            {
                return ResourceManager.GetString("s_VILLAGER", resourceCulture);
            }
        }
        internal static string s_VILLAGER1
        {
            get
            {
                return ResourceManager.GetString("s_VILLAGER1", resourceCulture);
            }
        }
        internal static string s_VOIDWALKER
        {
            get
            {
                return ResourceManager.GetString("s_VOIDWALKER", resourceCulture);
            }
        }
        internal static string s_VOLCANO
        {
            get
            {
                return ResourceManager.GetString("s_VOLCANO", resourceCulture);
            }
        }
        internal static string s_VOLJIN
        {
            get
            {
                return ResourceManager.GetString("s_VOLJIN", resourceCulture);
            }
        }
        internal static string s_VOODOO_DOLL
        {
            get
            {
                return ResourceManager.GetString("s_VOODOO_DOLL", resourceCulture);
            }
        }
        internal static string s_VOODOO_LOUNGE
        {
            get
            {
                return ResourceManager.GetString("s_VOODOO_LOUNGE", resourceCulture);
            }
        }
        internal static string s_VOODOO_SPIRITS
        {
            get
            {
                return ResourceManager.GetString("s_VOODOO_SPIRITS", resourceCulture);
            }
        }
        internal static string s_VORPAL_BLADES
        {
            get
            {
                return ResourceManager.GetString("s_VORPAL_BLADES", resourceCulture);
            }
        }
        internal static string s_VULTURE
        {
            get
            {
                return ResourceManager.GetString("s_VULTURE", resourceCulture);
            }
        }
        internal static string s_WAGON
        {
            get
            {
                return ResourceManager.GetString("s_WAGON", resourceCulture);
            }
        }
        internal static string s_WAND_OF_ILLUSION
        {
            get
            {
                return ResourceManager.GetString("s_WAND_OF_ILLUSION", resourceCulture);
            }
        }
        internal static string s_WAND_OF_LIGHTNING_SHIELD
        {
            get
            {
                return ResourceManager.GetString("s_WAND_OF_LIGHTNING_SHIELD", resourceCulture);
            }
        }
        internal static string s_WAND_OF_MANA_STEALING
        {
            get
            {
                return ResourceManager.GetString("s_WAND_OF_MANA_STEALING", resourceCulture);
            }
        }
        internal static string s_WAND_OF_NEGATION
        {
            get
            {
                return ResourceManager.GetString("s_WAND_OF_NEGATION", resourceCulture);
            }
        }
        internal static string s_WAND_OF_NEUTRALIZATION
        {
            get
            {
                return ResourceManager.GetString("s_WAND_OF_NEUTRALIZATION", resourceCulture);
            }
        }
        internal static string s_WAND_OF_SHADOWSIGHT
        {
            get
            {
                return ResourceManager.GetString("s_WAND_OF_SHADOWSIGHT", resourceCulture);
            }
        }
        internal static string s_WAND_OF_THE_WIND
        {
            get
            {
                return ResourceManager.GetString("s_WAND_OF_THE_WIND", resourceCulture);
            }
        }
        internal static string s_WANDER
        {
            get
            {
                return ResourceManager.GetString("s_WANDER", resourceCulture);
            }
        }
        internal static string s_WAR_CLUB
        {
            get
            {
                return ResourceManager.GetString("s_WAR_CLUB", resourceCulture);
            }
        }
        internal static string s_WAR_DRUMS
        {
            get
            {
                return ResourceManager.GetString("s_WAR_DRUMS", resourceCulture);
            }
        }
        internal static string s_WAR_DRUMS_DAMAGE_INCREASE
        {
            get
            {
                return ResourceManager.GetString("s_WAR_DRUMS_DAMAGE_INCREASE", resourceCulture);
            }
        }
        internal static string s_WAR_GOLEM
        {
            get
            {
                return ResourceManager.GetString("s_WAR_GOLEM", resourceCulture);
            }
        }
        internal static string s_WAR_MILL
        {
            get
            {
                return ResourceManager.GetString("s_WAR_MILL", resourceCulture);
            }
        }
        internal static string s_WAR_STOMP
        {
            get
            {
                return ResourceManager.GetString("s_WAR_STOMP", resourceCulture);
            }
        }
        internal static string s_WARD
        {
            get
            {
                return ResourceManager.GetString("s_WARD", resourceCulture);
            }
        }
        internal static string s_WARDEN
        {
            get
            {
                return ResourceManager.GetString("s_WARDEN", resourceCulture);
            }
        }
        internal static string s_WARLOCK
        {
            get
            {
                return ResourceManager.GetString("s_WARLOCK", resourceCulture);
            }
        }
        internal static string s_WARRIOR_ARACHNATHID
        {
            get
            {
                return ResourceManager.GetString("s_WARRIOR_ARACHNATHID", resourceCulture);
            }
        }
        internal static string s_WARSONG_BATTLE_DRUMS
        {
            get
            {
                return ResourceManager.GetString("s_WARSONG_BATTLE_DRUMS", resourceCulture);
            }
        }
        internal static string s_WATCH_TOWER
        {
            get
            {
                return ResourceManager.GetString("s_WATCH_TOWER", resourceCulture);
            }
        }
        internal static string s_WATCHER_WARD
        {
            get
            {
                return ResourceManager.GetString("s_WATCHER_WARD", resourceCulture);
            }
        }
        internal static string s_WATER_ELEMENTAL
        {
            get
            {
                return ResourceManager.GetString("s_WATER_ELEMENTAL", resourceCulture);
            }
        }
        internal static string s_WATERY_MINION
        {
            get
            {
                return ResourceManager.GetString("s_WATERY_MINION", resourceCulture);
            }
        }
        internal static string s_WAY_GATE
        {
            get
            {
                return ResourceManager.GetString("s_WAY_GATE", resourceCulture);
            }
        }
        internal static string s_WAYGATE_ABILITY
        {
            get
            {
                return ResourceManager.GetString("s_WAYGATE_ABILITY", resourceCulture);
            }
        }
        internal static string s_WEB
        {
            get
            {
                return ResourceManager.GetString("s_WEB", resourceCulture);
            }
        }
        internal static string s_WELL_SPRING
        {
            get
            {
                return ResourceManager.GetString("s_WELL_SPRING", resourceCulture);
            }
        }
        internal static string s_WENDIGO
        {
            get
            {
                return ResourceManager.GetString("s_WENDIGO", resourceCulture);
            }
        }
        internal static string s_WENDIGO_SHAMAN
        {
            get
            {
                return ResourceManager.GetString("s_WENDIGO_SHAMAN", resourceCulture);
            }
        }
        internal static string s_WILDKIN
        {
            get
            {
                return ResourceManager.GetString("s_WILDKIN", resourceCulture);
            }
        }
        internal static string s_WIND_RIDER
        {
            get
            {
                return ResourceManager.GetString("s_WIND_RIDER", resourceCulture);
            }
        }
        internal static string s_WIND_WALK
        {
            get
            {
                return ResourceManager.GetString("s_WIND_WALK", resourceCulture);
            }
        }
        internal static string s_WIRTS_LEG
        {
            get
            {
                return ResourceManager.GetString("s_WIRTS_LEG", resourceCulture);
            }
        }
        internal static string s_WIRTS_OTHER_LEG
        {
            get
            {
                return ResourceManager.GetString("s_WIRTS_OTHER_LEG", resourceCulture);
            }
        }
        internal static string s_WISP
        {
            get
            {
                return ResourceManager.GetString("s_WISP", resourceCulture);
            }
        }
        internal static string s_WITCH_DOCTOR_TRAINING
        {
            get
            {
                return ResourceManager.GetString("s_WITCH_DOCTOR_TRAINING", resourceCulture);
            }
        }
        internal static string s_WORKER
        {
            get
            {
                return ResourceManager.GetString("s_WORKER", resourceCulture);
            }
        }
        internal static string s_WORKSHOP
        {
            get
            {
                return ResourceManager.GetString("s_WORKSHOP", resourceCulture);
            }
        }
        internal static string s_WRAITH
        {
            get
            {
                return ResourceManager.GetString("s_WRAITH", resourceCulture);
            }
        }
        internal static string s_WYVERN
        {
            get
            {
                return ResourceManager.GetString("s_WYVERN", resourceCulture);
            }
        }
        internal static string s_WYVERN_CAGE
        {
            get
            {
                return ResourceManager.GetString("s_WYVERN_CAGE", resourceCulture);
            }
        }
        internal static string s_ZERGLING
        {
            get
            {
                return ResourceManager.GetString("s_ZERGLING", resourceCulture);
            }
        }
        internal static string s_ZIGGURAT
        {
            get
            {
                return ResourceManager.GetString("s_ZIGGURAT", resourceCulture);
            }
        }
        internal static string s_ZOMBIE
        {
            get
            {
                return ResourceManager.GetString("s_ZOMBIE", resourceCulture);
            }
        }
        internal static string s_ZONE_INDICATOR
        {
            get
            {
                return ResourceManager.GetString("s_ZONE_INDICATOR", resourceCulture);
            }
        }
    }
}
