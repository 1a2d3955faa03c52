namespace EvmeRa.Properties {
    internal partial class Resources {
        
        internal static string s_LIFE_DRAIN {
            get {
                return ResourceManager.GetString("s_LIFE_DRAIN", resourceCulture);
            }
        }
        
        internal static string s_LIFE_REGENERATION {
            get {
                return ResourceManager.GetString("s_LIFE_REGENERATION", resourceCulture);
            }
        }
        
        internal static string s_LIFE_REGENERATION_AURA {
            get {
                return ResourceManager.GetString("s_LIFE_REGENERATION_AURA", resourceCulture);
            }
        }
        
        internal static string s_LIFE_STEAL {
            get {
                return ResourceManager.GetString("s_LIFE_STEAL", resourceCulture);
            }
        }
        
        internal static string s_LIGHTNING_ATTACK {
            get {
                return ResourceManager.GetString("s_LIGHTNING_ATTACK", resourceCulture);
            }
        }
        
        internal static string s_LIGHTNING_LIZARD {
            get {
                return ResourceManager.GetString("s_LIGHTNING_LIZARD", resourceCulture);
            }
        }
        
        internal static string s_LIGHTNING_REVENANT {
            get {
                return ResourceManager.GetString("s_LIGHTNING_REVENANT", resourceCulture);
            }
        }
        
        internal static string s_LIGHTNING_SHIELD {
            get {
                return ResourceManager.GetString("s_LIGHTNING_SHIELD", resourceCulture);
            }
        }
        
        internal static string s_LIONS_RING {
            get {
                return ResourceManager.GetString("s_LIONS_RING", resourceCulture);
            }
        }
        
        internal static string s_LIQUID_FIRE {
            get {
                return ResourceManager.GetString("s_LIQUID_FIRE", resourceCulture);
            }
        }
        
        internal static string s_LOAD {
            get {
                return ResourceManager.GetString("s_LOAD", resourceCulture);
            }
        }
        
        internal static string s_LOAD_CORPSES {
            get {
                return ResourceManager.GetString("s_LOAD_CORPSES", resourceCulture);
            }
        }
        
        internal static string s_LOAD_PILOT {
            get {
                return ResourceManager.GetString("s_LOAD_PILOT", resourceCulture);
            }
        }
        
        internal static string s_Load_unit {
            get {
                return ResourceManager.GetString("s_Load_unit", resourceCulture);
            }
        }
        
        internal static string s_LOAD_WISP {
            get {
                return ResourceManager.GetString("s_LOAD_WISP", resourceCulture);
            }
        }
        
        internal static string s_LOCUST {
            get {
                return ResourceManager.GetString("s_LOCUST", resourceCulture);
            }
        }
        
        internal static string s_LOCUST_SWARM {
            get {
                return ResourceManager.GetString("s_LOCUST_SWARM", resourceCulture);
            }
        }
        
        internal static string s_LONG_RIFLES {
            get {
                return ResourceManager.GetString("s_LONG_RIFLES", resourceCulture);
            }
        }
        
        internal static string s_LUMBER_HARVESTING {
            get {
                return ResourceManager.GetString("s_LUMBER_HARVESTING", resourceCulture);
            }
        }
        
        internal static string s_LUMBER_MILL {
            get {
                return ResourceManager.GetString("s_LUMBER_MILL", resourceCulture);
            }
        }
        
        internal static string s_MAGIC_DEFENSE {
            get {
                return ResourceManager.GetString("s_MAGIC_DEFENSE", resourceCulture);
            }
        }
        
        internal static string s_MAGIC_KEY_CHAIN {
            get {
                return ResourceManager.GetString("s_MAGIC_KEY_CHAIN", resourceCulture);
            }
        }
        
        internal static string s_MAGIC_SENTRY {
            get {
                return ResourceManager.GetString("s_MAGIC_SENTRY", resourceCulture);
            }
        }
        
        internal static string s_MAGIC_VAULT {
            get {
                return ResourceManager.GetString("s_MAGIC_VAULT", resourceCulture);
            }
        }
        
        internal static string s_MAGNATAUR_DESTROYER {
            get {
                return ResourceManager.GetString("s_MAGNATAUR_DESTROYER", resourceCulture);
            }
        }
        
        internal static string s_MAGNATAUR_REAVER {
            get {
                return ResourceManager.GetString("s_MAGNATAUR_REAVER", resourceCulture);
            }
        }
        
        internal static string s_MAGNATAUR_WARRIOR {
            get {
                return ResourceManager.GetString("s_MAGNATAUR_WARRIOR", resourceCulture);
            }
        }
        
        internal static string s_MAIDEN_OF_PAIN {
            get {
                return ResourceManager.GetString("s_MAIDEN_OF_PAIN", resourceCulture);
            }
        }
        
        internal static string s_MAKRURA_DEEPSEER {
            get {
                return ResourceManager.GetString("s_MAKRURA_DEEPSEER", resourceCulture);
            }
        }
        
        internal static string s_MAKRURA_POOLDWELLER {
            get {
                return ResourceManager.GetString("s_MAKRURA_POOLDWELLER", resourceCulture);
            }
        }
        
        internal static string s_MAKRURA_PRAWN {
            get {
                return ResourceManager.GetString("s_MAKRURA_PRAWN", resourceCulture);
            }
        }
        
        internal static string s_MAKRURA_SNAPPER {
            get {
                return ResourceManager.GetString("s_MAKRURA_SNAPPER", resourceCulture);
            }
        }
        
        internal static string s_MAKRURA_TIDAL_LORD {
            get {
                return ResourceManager.GetString("s_MAKRURA_TIDAL_LORD", resourceCulture);
            }
        }
        
        internal static string s_MAKRURA_TIDECALLER {
            get {
                return ResourceManager.GetString("s_MAKRURA_TIDECALLER", resourceCulture);
            }
        }
        
        internal static string s_MALGANIS {
            get {
                return ResourceManager.GetString("s_MALGANIS", resourceCulture);
            }
        }
        
        internal static string s_MAMMOTH {
            get {
                return ResourceManager.GetString("s_MAMMOTH", resourceCulture);
            }
        }
        
        internal static string s_MANA_BURN {
            get {
                return ResourceManager.GetString("s_MANA_BURN", resourceCulture);
            }
        }
        
        internal static string s_MANA_FLARE {
            get {
                return ResourceManager.GetString("s_MANA_FLARE", resourceCulture);
            }
        }
        
        internal static string s_MANA_LIFE_REGENERATION_AURA {
            get {
                return ResourceManager.GetString("s_MANA_LIFE_REGENERATION_AURA", resourceCulture);
            }
        }
        
        internal static string s_MANA_REGENERATION_AURA {
            get {
                return ResourceManager.GetString("s_MANA_REGENERATION_AURA", resourceCulture);
            }
        }
        
        internal static string s_MANA_SHIELD {
            get {
                return ResourceManager.GetString("s_MANA_SHIELD", resourceCulture);
            }
        }
        
        internal static string s_MANA_STONE {
            get {
                return ResourceManager.GetString("s_MANA_STONE", resourceCulture);
            }
        }
        
        internal static string s_MANTLE_OF_INTELLIGENCE {
            get {
                return ResourceManager.GetString("s_MANTLE_OF_INTELLIGENCE", resourceCulture);
            }
        }
        
        internal static string s_MANUAL_OF_HEALTH {
            get {
                return ResourceManager.GetString("s_MANUAL_OF_HEALTH", resourceCulture);
            }
        }
        
        internal static string s_MARINE {
            get {
                return ResourceManager.GetString("s_MARINE", resourceCulture);
            }
        }
        
        internal static string s_MARK_OF_THE_CLAW {
            get {
                return ResourceManager.GetString("s_MARK_OF_THE_CLAW", resourceCulture);
            }
        }
        
        internal static string s_MARK_OF_THE_TALON {
            get {
                return ResourceManager.GetString("s_MARK_OF_THE_TALON", resourceCulture);
            }
        }
        
        internal static string s_MARKETPLACE {
            get {
                return ResourceManager.GetString("s_MARKETPLACE", resourceCulture);
            }
        }
        
        internal static string s_MARKSMANSHIP {
            get {
                return ResourceManager.GetString("s_MARKSMANSHIP", resourceCulture);
            }
        }
        
        internal static string s_MASK_OF_DEATH {
            get {
                return ResourceManager.GetString("s_MASK_OF_DEATH", resourceCulture);
            }
        }
        
        internal static string s_MASONRY {
            get {
                return ResourceManager.GetString("s_MASONRY", resourceCulture);
            }
        }
        
        internal static string s_MASS_TELEPORT {
            get {
                return ResourceManager.GetString("s_MASS_TELEPORT", resourceCulture);
            }
        }
        
        internal static string s_MATHOG {
            get {
                return ResourceManager.GetString("s_MATHOG", resourceCulture);
            }
        }
        
        internal static string s_MAUL {
            get {
                return ResourceManager.GetString("s_MAUL", resourceCulture);
            }
        }
        
        internal static string s_MAUL_OF_STRENGTH {
            get {
                return ResourceManager.GetString("s_MAUL_OF_STRENGTH", resourceCulture);
            }
        }
        
        internal static string s_MEAT_WAGON {
            get {
                return ResourceManager.GetString("s_MEAT_WAGON", resourceCulture);
            }
        }
        
        internal static string s_MECHANICAL_CRITTER {
            get {
                return ResourceManager.GetString("s_MECHANICAL_CRITTER", resourceCulture);
            }
        }
        
        internal static string s_MEDALLION_OF_COURAGE {
            get {
                return ResourceManager.GetString("s_MEDALLION_OF_COURAGE", resourceCulture);
            }
        }
        
        internal static string s_MEDIVH {
            get {
                return ResourceManager.GetString("s_MEDIVH", resourceCulture);
            }
        }
        
        internal static string s_MEDUSA_PEBBLE {
            get {
                return ResourceManager.GetString("s_MEDUSA_PEBBLE", resourceCulture);
            }
        }
        
        internal static string s_MELEE_WEAPONS {
            get {
                return ResourceManager.GetString("s_MELEE_WEAPONS", resourceCulture);
            }
        }
        
        internal static string s_MERCENARY_CAMP {
            get {
                return ResourceManager.GetString("s_MERCENARY_CAMP", resourceCulture);
            }
        }
        
        internal static string s_METAMORPHOSIS {
            get {
                return ResourceManager.GetString("s_METAMORPHOSIS", resourceCulture);
            }
        }
        
        internal static string s_MILITIA {
            get {
                return ResourceManager.GetString("s_MILITIA", resourceCulture);
            }
        }
        
        internal static string s_MIND_ROT {
            get {
                return ResourceManager.GetString("s_MIND_ROT", resourceCulture);
            }
        }
        
        internal static string s_MINDSTAFF {
            get {
                return ResourceManager.GetString("s_MINDSTAFF", resourceCulture);
            }
        }
        
        internal static string s_MINE_EXPLODING {
            get {
                return ResourceManager.GetString("s_MINE_EXPLODING", resourceCulture);
            }
        }
        
        internal static string s_MINOR_REPLENISHMENT_POTION {
            get {
                return ResourceManager.GetString("s_MINOR_REPLENISHMENT_POTION", resourceCulture);
            }
        }
        
        internal static string s_MIRROR_IMAGE {
            get {
                return ResourceManager.GetString("s_MIRROR_IMAGE", resourceCulture);
            }
        }
        
        internal static string s_MISHA {
            get {
                return ResourceManager.GetString("s_MISHA", resourceCulture);
            }
        }
        
        internal static string s_MOGRINS_REPORT {
            get {
                return ResourceManager.GetString("s_MOGRINS_REPORT", resourceCulture);
            }
        }
        
        internal static string s_MONSOON {
            get {
                return ResourceManager.GetString("s_MONSOON", resourceCulture);
            }
        }
        
        internal static string s_MONSTER_LURE {
            get {
                return ResourceManager.GetString("s_MONSTER_LURE", resourceCulture);
            }
        }
        
        internal static string s_MOON_ARMOR {
            get {
                return ResourceManager.GetString("s_MOON_ARMOR", resourceCulture);
            }
        }
        
        internal static string s_MOON_GLAIVE {
            get {
                return ResourceManager.GetString("s_MOON_GLAIVE", resourceCulture);
            }
        }
        
        internal static string s_MOON_KEY {
            get {
                return ResourceManager.GetString("s_MOON_KEY", resourceCulture);
            }
        }
        
        internal static string s_MOON_WELL {
            get {
                return ResourceManager.GetString("s_MOON_WELL", resourceCulture);
            }
        }
        
        internal static string s_MOONCRYSTAL {
            get {
                return ResourceManager.GetString("s_MOONCRYSTAL", resourceCulture);
            }
        }
        
        internal static string s_MOONSTONE {
            get {
                return ResourceManager.GetString("s_MOONSTONE", resourceCulture);
            }
        }
        
        internal static string s_MORTAR_TEAM {
            get {
                return ResourceManager.GetString("s_MORTAR_TEAM", resourceCulture);
            }
        }
        
        internal static string s_MOUNT {
            get {
                return ResourceManager.GetString("s_MOUNT", resourceCulture);
            }
        }
        
        internal static string s_MOUNT_HIPPOGRYPH {
            get {
                return ResourceManager.GetString("s_MOUNT_HIPPOGRYPH", resourceCulture);
            }
        }
        
        internal static string s_MOUNTAIN_GIANT {
            get {
                return ResourceManager.GetString("s_MOUNTAIN_GIANT", resourceCulture);
            }
        }
        
        internal static string s_MOUNTAIN_KING {
            get {
                return ResourceManager.GetString("s_MOUNTAIN_KING", resourceCulture);
            }
        }
        
        internal static string s_MOVE {
            get {
                return ResourceManager.GetString("s_MOVE", resourceCulture);
            }
        }
        
        internal static string s_Move_unit {
            get {
                return ResourceManager.GetString("s_Move_unit", resourceCulture);
            }
        }
        
        internal static string s_MUD_GOLEM {
            get {
                return ResourceManager.GetString("s_MUD_GOLEM", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_BLOOD_GILL {
            get {
                return ResourceManager.GetString("s_MURGUL_BLOOD_GILL", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_CLIFFRUNNER {
            get {
                return ResourceManager.GetString("s_MURGUL_CLIFFRUNNER", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_HUT {
            get {
                return ResourceManager.GetString("s_MURGUL_HUT", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_MARAUDER {
            get {
                return ResourceManager.GetString("s_MURGUL_MARAUDER", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_REAVER {
            get {
                return ResourceManager.GetString("s_MURGUL_REAVER", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_SHADOWCASTER {
            get {
                return ResourceManager.GetString("s_MURGUL_SHADOWCASTER", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_SLAVE {
            get {
                return ResourceManager.GetString("s_MURGUL_SLAVE", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_SNARECASTER {
            get {
                return ResourceManager.GetString("s_MURGUL_SNARECASTER", resourceCulture);
            }
        }
        
        internal static string s_MURGUL_TIDEWARRIOR {
            get {
                return ResourceManager.GetString("s_MURGUL_TIDEWARRIOR", resourceCulture);
            }
        }
        
        internal static string s_MURLOC_FLESHEATER {
            get {
                return ResourceManager.GetString("s_MURLOC_FLESHEATER", resourceCulture);
            }
        }
        
        internal static string s_MURLOC_HUNTSMAN {
            get {
                return ResourceManager.GetString("s_MURLOC_HUNTSMAN", resourceCulture);
            }
        }
        
        internal static string s_MURLOC_HUT {
            get {
                return ResourceManager.GetString("s_MURLOC_HUT", resourceCulture);
            }
        }
        
        internal static string s_MURLOC_MUTANT {
            get {
                return ResourceManager.GetString("s_MURLOC_MUTANT", resourceCulture);
            }
        }
        
        internal static string s_MURLOC_NIGHTCRAWLER {
            get {
                return ResourceManager.GetString("s_MURLOC_NIGHTCRAWLER", resourceCulture);
            }
        }
        
        internal static string s_MURLOC_PLAGUEBEARER {
            get {
                return ResourceManager.GetString("s_MURLOC_PLAGUEBEARER", resourceCulture);
            }
        }
        
        internal static string s_MURLOC_TIDERUNNER {
            get {
                return ResourceManager.GetString("s_MURLOC_TIDERUNNER", resourceCulture);
            }
        }
        
        internal static string s_NAGA_ABOLISH {
            get {
                return ResourceManager.GetString("s_NAGA_ABOLISH", resourceCulture);
            }
        }
        
        internal static string s_NAGA_ARMOR {
            get {
                return ResourceManager.GetString("s_NAGA_ARMOR", resourceCulture);
            }
        }
        
        internal static string s_NAGA_ATTACK {
            get {
                return ResourceManager.GetString("s_NAGA_ATTACK", resourceCulture);
            }
        }
        
        internal static string s_NAGA_ENSNARE {
            get {
                return ResourceManager.GetString("s_NAGA_ENSNARE", resourceCulture);
            }
        }
        
        internal static string s_NAGA_MYRMIDON {
            get {
                return ResourceManager.GetString("s_NAGA_MYRMIDON", resourceCulture);
            }
        }
        
        internal static string s_NAGA_ROYAL_GUARD {
            get {
                return ResourceManager.GetString("s_NAGA_ROYAL_GUARD", resourceCulture);
            }
        }
        
        internal static string s_NAGA_SEA_WITCH {
            get {
                return ResourceManager.GetString("s_NAGA_SEA_WITCH", resourceCulture);
            }
        }
        
        internal static string s_NAGA_SIREN {
            get {
                return ResourceManager.GetString("s_NAGA_SIREN", resourceCulture);
            }
        }
        
        internal static string s_NAGA_SUBMERGE {
            get {
                return ResourceManager.GetString("s_NAGA_SUBMERGE", resourceCulture);
            }
        }
        
        internal static string s_NAISHA {
            get {
                return ResourceManager.GetString("s_NAISHA", resourceCulture);
            }
        }
        
        internal static string s_NATURES_BLESSING {
            get {
                return ResourceManager.GetString("s_NATURES_BLESSING", resourceCulture);
            }
        }
        
        internal static string s_NAZGREL {
            get {
                return ResourceManager.GetString("s_NAZGREL", resourceCulture);
            }
        }
        
        internal static string s_NECKLACE_OF_SPELL_IMMUNITY {
            get {
                return ResourceManager.GetString("s_NECKLACE_OF_SPELL_IMMUNITY", resourceCulture);
            }
        }
        
        internal static string s_NECROMANCER {
            get {
                return ResourceManager.GetString("s_NECROMANCER", resourceCulture);
            }
        }
        
        internal static string s_NECROMANCER_TRAINING {
            get {
                return ResourceManager.GetString("s_NECROMANCER_TRAINING", resourceCulture);
            }
        }
        
        internal static string s_NECROPOLIS {
            get {
                return ResourceManager.GetString("s_NECROPOLIS", resourceCulture);
            }
        }
        
        internal static string s_NERUBIAN_QUEEN {
            get {
                return ResourceManager.GetString("s_NERUBIAN_QUEEN", resourceCulture);
            }
        }
        
        internal static string s_NERUBIAN_SEER {
            get {
                return ResourceManager.GetString("s_NERUBIAN_SEER", resourceCulture);
            }
        }
        
        internal static string s_NERUBIAN_SPIDER_LORD {
            get {
                return ResourceManager.GetString("s_NERUBIAN_SPIDER_LORD", resourceCulture);
            }
        }
        
        internal static string s_NERUBIAN_TOWER {
            get {
                return ResourceManager.GetString("s_NERUBIAN_TOWER", resourceCulture);
            }
        }
        
        internal static string s_NERUBIAN_WARRIOR {
            get {
                return ResourceManager.GetString("s_NERUBIAN_WARRIOR", resourceCulture);
            }
        }
        
        internal static string s_NERUBIAN_WEBSPINNER {
            get {
                return ResourceManager.GetString("s_NERUBIAN_WEBSPINNER", resourceCulture);
            }
        }
        
        internal static string s_NERUBIAN_ZIGGURAT {
            get {
                return ResourceManager.GetString("s_NERUBIAN_ZIGGURAT", resourceCulture);
            }
        }
        
        internal static string s_NETHER_DRAGON {
            get {
                return ResourceManager.GetString("s_NETHER_DRAGON", resourceCulture);
            }
        }
        
        internal static string s_NETHER_DRAGON_HATCHLING {
            get {
                return ResourceManager.GetString("s_NETHER_DRAGON_HATCHLING", resourceCulture);
            }
        }
        
        internal static string s_NETHER_DRAGON_ROOST {
            get {
                return ResourceManager.GetString("s_NETHER_DRAGON_ROOST", resourceCulture);
            }
        }
        
        internal static string s_NETHER_DRAKE {
            get {
                return ResourceManager.GetString("s_NETHER_DRAKE", resourceCulture);
            }
        }
        
        internal static string s_NEUTRAL_HEAL {
            get {
                return ResourceManager.GetString("s_NEUTRAL_HEAL", resourceCulture);
            }
        }
        
        internal static string s_NEUTRAL_HOSTILE {
            get {
                return ResourceManager.GetString("s_NEUTRAL_HOSTILE", resourceCulture);
            }
        }
        
        internal static string s_NIGHT_ELF_FISHING_VILLAGE {
            get {
                return ResourceManager.GetString("s_NIGHT_ELF_FISHING_VILLAGE", resourceCulture);
            }
        }
        
        internal static string s_NIGHT_ELF_FLAG {
            get {
                return ResourceManager.GetString("s_NIGHT_ELF_FLAG", resourceCulture);
            }
        }
        
        internal static string s_NIGHT_ELF_RUNNER {
            get {
                return ResourceManager.GetString("s_NIGHT_ELF_RUNNER", resourceCulture);
            }
        }
        
        internal static string s_NOTE_TO_JAINA_PROUDMOORE {
            get {
                return ResourceManager.GetString("s_NOTE_TO_JAINA_PROUDMOORE", resourceCulture);
            }
        }
        
        internal static string s_OBSIDIAN_STATUE {
            get {
                return ResourceManager.GetString("s_OBSIDIAN_STATUE", resourceCulture);
            }
        }
        
        internal static string s_OGRE_LORD {
            get {
                return ResourceManager.GetString("s_OGRE_LORD", resourceCulture);
            }
        }
        
        internal static string s_OGRE_MAGI {
            get {
                return ResourceManager.GetString("s_OGRE_MAGI", resourceCulture);
            }
        }
        
        internal static string s_OGRE_MAULER {
            get {
                return ResourceManager.GetString("s_OGRE_MAULER", resourceCulture);
            }
        }
        
        internal static string s_OGRE_WARRIOR {
            get {
                return ResourceManager.GetString("s_OGRE_WARRIOR", resourceCulture);
            }
        }
        
        internal static string s_ON_FIRE {
            get {
                return ResourceManager.GetString("s_ON_FIRE", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_ANNIHILATION {
            get {
                return ResourceManager.GetString("s_ORB_OF_ANNIHILATION", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_CORRUPTION {
            get {
                return ResourceManager.GetString("s_ORB_OF_CORRUPTION", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_DARKNESS {
            get {
                return ResourceManager.GetString("s_ORB_OF_DARKNESS", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_FIRE {
            get {
                return ResourceManager.GetString("s_ORB_OF_FIRE", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_FROST {
            get {
                return ResourceManager.GetString("s_ORB_OF_FROST", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_KILJAEDEN {
            get {
                return ResourceManager.GetString("s_ORB_OF_KILJAEDEN", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_LIGHTNING {
            get {
                return ResourceManager.GetString("s_ORB_OF_LIGHTNING", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_SLOW {
            get {
                return ResourceManager.GetString("s_ORB_OF_SLOW", resourceCulture);
            }
        }
        
        internal static string s_ORB_OF_VENOM {
            get {
                return ResourceManager.GetString("s_ORB_OF_VENOM", resourceCulture);
            }
        }
        
        internal static string s_ORC_ARMOR {
            get {
                return ResourceManager.GetString("s_ORC_ARMOR", resourceCulture);
            }
        }
        
        internal static string s_ORC_BARRACKS {
            get {
                return ResourceManager.GetString("s_ORC_BARRACKS", resourceCulture);
            }
        }
        
        internal static string s_ORC_BURROW {
            get {
                return ResourceManager.GetString("s_ORC_BURROW", resourceCulture);
            }
        }
        
        internal static string s_ORC_FLAG {
            get {
                return ResourceManager.GetString("s_ORC_FLAG", resourceCulture);
            }
        }
        
        internal static string s_ORC_JUGGERNAUGHT {
            get {
                return ResourceManager.GetString("s_ORC_JUGGERNAUGHT", resourceCulture);
            }
        }
        
        internal static string s_ORC_SHIPYARD {
            get {
                return ResourceManager.GetString("s_ORC_SHIPYARD", resourceCulture);
            }
        }
        
        internal static string s_ORC_WARCHIEF {
            get {
                return ResourceManager.GetString("s_ORC_WARCHIEF", resourceCulture);
            }
        }
        
        internal static string s_ORC_WARLOCK {
            get {
                return ResourceManager.GetString("s_ORC_WARLOCK", resourceCulture);
            }
        }
        
        internal static string s_OVERLORD {
            get {
                return ResourceManager.GetString("s_OVERLORD", resourceCulture);
            }
        }
        
        internal static string s_OVERLORD_ARACHNATHID {
            get {
                return ResourceManager.GetString("s_OVERLORD_ARACHNATHID", resourceCulture);
            }
        }
        
        internal static string s_OWL_SCOUT {
            get {
                return ResourceManager.GetString("s_OWL_SCOUT", resourceCulture);
            }
        }
        
        internal static string s_PACK_HORSE {
            get {
                return ResourceManager.GetString("s_PACK_HORSE", resourceCulture);
            }
        }
        
        internal static string s_PACK_MULE {
            get {
                return ResourceManager.GetString("s_PACK_MULE", resourceCulture);
            }
        }
        
        internal static string s_PALADIN {
            get {
                return ResourceManager.GetString("s_PALADIN", resourceCulture);
            }
        }
        
        internal static string s_PANDAREN {
            get {
                return ResourceManager.GetString("s_PANDAREN", resourceCulture);
            }
        }
        
        internal static string s_PANDAREN_BREWMASTER {
            get {
                return ResourceManager.GetString("s_PANDAREN_BREWMASTER", resourceCulture);
            }
        }
        
        internal static string s_PANDAREN_ELEMENTAL {
            get {
                return ResourceManager.GetString("s_PANDAREN_ELEMENTAL", resourceCulture);
            }
        }
        
        internal static string s_PARASITE {
            get {
                return ResourceManager.GetString("s_PARASITE", resourceCulture);
            }
        }
        
        internal static string s_PARTIAL_KEY_OF_THE_THREE_MOONS {
            get {
                return ResourceManager.GetString("s_PARTIAL_KEY_OF_THE_THREE_MOONS", resourceCulture);
            }
        }
        
        internal static string s_Patrol {
            get {
                return ResourceManager.GetString("s_Patrol", resourceCulture);
            }
        }
        
        internal static string s_PAUSE {
            get {
                return ResourceManager.GetString("s_PAUSE", resourceCulture);
            }
        }
        
        internal static string s_PEASANT {
            get {
                return ResourceManager.GetString("s_PEASANT", resourceCulture);
            }
        }
        
        internal static string s_PENDANT_OF_ENERGY {
            get {
                return ResourceManager.GetString("s_PENDANT_OF_ENERGY", resourceCulture);
            }
        }
        
        internal static string s_PENDANT_OF_MANA {
            get {
                return ResourceManager.GetString("s_PENDANT_OF_MANA", resourceCulture);
            }
        }
        
        internal static string s_PENGUIN {
            get {
                return ResourceManager.GetString("s_PENGUIN", resourceCulture);
            }
        }
        
        internal static string s_PEON {
            get {
                return ResourceManager.GetString("s_PEON", resourceCulture);
            }
        }
        
        internal static string s_Peons_into_combat_positions {
            get {
                return ResourceManager.GetString("s_Peons_into_combat_positions", resourceCulture);
            }
        }
        
        internal static string s_PERIAPT_OF_VITALITY {
            get {
                return ResourceManager.GetString("s_PERIAPT_OF_VITALITY", resourceCulture);
            }
        }
        
        internal static string s_PERMANENT_IMMOLATION {
            get {
                return ResourceManager.GetString("s_PERMANENT_IMMOLATION", resourceCulture);
            }
        }
        
        internal static string s_PERMANENT_INVISIBILITY {
            get {
                return ResourceManager.GetString("s_PERMANENT_INVISIBILITY", resourceCulture);
            }
        }
        
        internal static string s_PHASE_SHIFT {
            get {
                return ResourceManager.GetString("s_PHASE_SHIFT", resourceCulture);
            }
        }
        
        internal static string s_PHAT_LEWT {
            get {
                return ResourceManager.GetString("s_PHAT_LEWT", resourceCulture);
            }
        }
        
        internal static string s_PHOENIX {
            get {
                return ResourceManager.GetString("s_PHOENIX", resourceCulture);
            }
        }
        
        internal static string s_PHOENIX_EGG {
            get {
                return ResourceManager.GetString("s_PHOENIX_EGG", resourceCulture);
            }
        }
        
        internal static string s_PHOENIX_FIRE {
            get {
                return ResourceManager.GetString("s_PHOENIX_FIRE", resourceCulture);
            }
        }
        
        internal static string s_PHOENIX_MORPHING_EGG_RELATED {
            get {
                return ResourceManager.GetString("s_PHOENIX_MORPHING_EGG_RELATED", resourceCulture);
            }
        }
        
        internal static string s_PICK_UP_ARCHER {
            get {
                return ResourceManager.GetString("s_PICK_UP_ARCHER", resourceCulture);
            }
        }
        
        internal static string s_PIG {
            get {
                return ResourceManager.GetString("s_PIG", resourceCulture);
            }
        }
        
        internal static string s_PIG_FARM {
            get {
                return ResourceManager.GetString("s_PIG_FARM", resourceCulture);
            }
        }
        
        internal static string s_PILLAGE {
            get {
                return ResourceManager.GetString("s_PILLAGE", resourceCulture);
            }
        }
        
        internal static string s_PIT_LORD {
            get {
                return ResourceManager.GetString("s_PIT_LORD", resourceCulture);
            }
        }
        
        internal static string s_PLAGUE_TREANT {
            get {
                return ResourceManager.GetString("s_PLAGUE_TREANT", resourceCulture);
            }
        }
        
        internal static string s_PLAGUE_WARD {
            get {
                return ResourceManager.GetString("s_PLAGUE_WARD", resourceCulture);
            }
        }
        
        internal static string s_PLATING {
            get {
                return ResourceManager.GetString("s_PLATING", resourceCulture);
            }
        }
        
        internal static string s_POCKET_FACTORY {
            get {
                return ResourceManager.GetString("s_POCKET_FACTORY", resourceCulture);
            }
        }
        
        internal static string s_POISON {
            get {
                return ResourceManager.GetString("s_POISON", resourceCulture);
            }
        }
        
        internal static string s_POISON_ARROWS {
            get {
                return ResourceManager.GetString("s_POISON_ARROWS", resourceCulture);
            }
        }
        
        internal static string s_POISON_STING {
            get {
                return ResourceManager.GetString("s_POISON_STING", resourceCulture);
            }
        }
        
        internal static string s_POISON_TREANT {
            get {
                return ResourceManager.GetString("s_POISON_TREANT", resourceCulture);
            }
        }
        
        internal static string s_POLAR_BEAR {
            get {
                return ResourceManager.GetString("s_POLAR_BEAR", resourceCulture);
            }
        }
        
        internal static string s_POLAR_FURBOLG {
            get {
                return ResourceManager.GetString("s_POLAR_FURBOLG", resourceCulture);
            }
        }
        
        internal static string s_POLAR_FURBOLG_CHAMPION {
            get {
                return ResourceManager.GetString("s_POLAR_FURBOLG_CHAMPION", resourceCulture);
            }
        }
    }
}
