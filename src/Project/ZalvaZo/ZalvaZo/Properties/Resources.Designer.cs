namespace EvmeRa.Properties {
    internal partial class Resources {

        internal static string s_BLUE_DRAKE {
            get {
                return ResourceManager.GetString("s_BLUE_DRAKE", resourceCulture);
            }
        }
        
        internal static string s_BOLT {
            get {
                return ResourceManager.GetString("s_BOLT", resourceCulture);
            }
        }
        
        internal static string s_BONEYARD {
            get {
                return ResourceManager.GetString("s_BONEYARD", resourceCulture);
            }
        }
        
        internal static string s_BOOK_OF_SUMMONING_PEDESTAL {
            get {
                return ResourceManager.GetString("s_BOOK_OF_SUMMONING_PEDESTAL", resourceCulture);
            }
        }
        
        internal static string s_BOOK_OF_THE_DEAD {
            get {
                return ResourceManager.GetString("s_BOOK_OF_THE_DEAD", resourceCulture);
            }
        }
        
        internal static string s_BOOTS_OF_QUELTHALAS {
            get {
                return ResourceManager.GetString("s_BOOTS_OF_QUELTHALAS", resourceCulture);
            }
        }
        
        internal static string s_BOOTS_OF_SPEED {
            get {
                return ResourceManager.GetString("s_BOOTS_OF_SPEED", resourceCulture);
            }
        }
        
        internal static string s_BOULDER_TOWER {
            get {
                return ResourceManager.GetString("s_BOULDER_TOWER", resourceCulture);
            }
        }
        
        internal static string s_BRACER_OF_AGILITY {
            get {
                return ResourceManager.GetString("s_BRACER_OF_AGILITY", resourceCulture);
            }
        }
        
        internal static string s_BREATH_OF_FIRE {
            get {
                return ResourceManager.GetString("s_BREATH_OF_FIRE", resourceCulture);
            }
        }
        
        internal static string s_BREATH_OF_FROST {
            get {
                return ResourceManager.GetString("s_BREATH_OF_FROST", resourceCulture);
            }
        }
        
        internal static string s_BRIGAND {
            get {
                return ResourceManager.GetString("s_BRIGAND", resourceCulture);
            }
        }
        
        internal static string s_BRILLIANCE_AURA {
            get {
                return ResourceManager.GetString("s_BRILLIANCE_AURA", resourceCulture);
            }
        }
        
        internal static string s_BRONZE_DRAGON {
            get {
                return ResourceManager.GetString("s_BRONZE_DRAGON", resourceCulture);
            }
        }
        
        internal static string s_BRONZE_DRAGON_ROOST {
            get {
                return ResourceManager.GetString("s_BRONZE_DRAGON_ROOST", resourceCulture);
            }
        }
        
        internal static string s_BRONZE_DRAGON_WHELP {
            get {
                return ResourceManager.GetString("s_BRONZE_DRAGON_WHELP", resourceCulture);
            }
        }
        
        internal static string s_BRONZE_DRAKE {
            get {
                return ResourceManager.GetString("s_BRONZE_DRAKE", resourceCulture);
            }
        }
        
        internal static string s_BROOD_MOTHER {
            get {
                return ResourceManager.GetString("s_BROOD_MOTHER", resourceCulture);
            }
        }
        
        internal static string s_BUILD {
            get {
                return ResourceManager.GetString("s_BUILD", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_AURA {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_AURA", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_HUMAN_LARGE {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_HUMAN_LARGE", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_HUMAN_MEDIUM {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_HUMAN_MEDIUM", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_HUMAN_SMALL {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_HUMAN_SMALL", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_NIGHT_ELF_LARGE {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_NIGHT_ELF_LARGE", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_NIGHT_ELF_MEDIUM {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_NIGHT_ELF_MEDIUM", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_NIGHT_ELF_SMALL {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_NIGHT_ELF_SMALL", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_ORC_LARGE {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_ORC_LARGE", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_ORC_MEDIUM {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_ORC_MEDIUM", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_ORC_SMALL {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_ORC_SMALL", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_UNDEAD_LARGE {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_UNDEAD_LARGE", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_UNDEAD_MEDIUM {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_UNDEAD_MEDIUM", resourceCulture);
            }
        }
        
        internal static string s_BUILDING_DAMAGE_UNDEAD_SMALL {
            get {
                return ResourceManager.GetString("s_BUILDING_DAMAGE_UNDEAD_SMALL", resourceCulture);
            }
        }
        
        internal static string s_builds1 {
            get {
                return ResourceManager.GetString("s_builds1", resourceCulture);
            }
        }
        
        internal static string s_builds2 {
            get {
                return ResourceManager.GetString("s_builds2", resourceCulture);
            }
        }
        
        internal static string s_builds3 {
            get {
                return ResourceManager.GetString("s_builds3", resourceCulture);
            }
        }
        
        internal static string s_BUNDLE_OF_LUMBER {
            get {
                return ResourceManager.GetString("s_BUNDLE_OF_LUMBER", resourceCulture);
            }
        }
        
        internal static string s_BURNING_ARCHER {
            get {
                return ResourceManager.GetString("s_BURNING_ARCHER", resourceCulture);
            }
        }
        
        internal static string s_BURNING_OIL {
            get {
                return ResourceManager.GetString("s_BURNING_OIL", resourceCulture);
            }
        }
        
        internal static string s_BURROW {
            get {
                return ResourceManager.GetString("s_BURROW", resourceCulture);
            }
        }
        
        internal static string s_BURROW_DETECTION {
            get {
                return ResourceManager.GetString("s_BURROW_DETECTION", resourceCulture);
            }
        }
        
        internal static string s_BURROWED_BARBED_ARACHNATHID {
            get {
                return ResourceManager.GetString("s_BURROWED_BARBED_ARACHNATHID", resourceCulture);
            }
        }
        
        internal static string s_BURROWED_CARRION_BEETLE {
            get {
                return ResourceManager.GetString("s_BURROWED_CARRION_BEETLE", resourceCulture);
            }
        }
        
        internal static string s_BURROWED_CRYPT_FIEND {
            get {
                return ResourceManager.GetString("s_BURROWED_CRYPT_FIEND", resourceCulture);
            }
        }
        
        internal static string s_CALL_TO_ARMS {
            get {
                return ResourceManager.GetString("s_CALL_TO_ARMS", resourceCulture);
            }
        }
        
        internal static string s_Cancel {
            get {
                return ResourceManager.GetString("s_Cancel", resourceCulture);
            }
        }
        
        internal static string s_CANCEL_BUILD {
            get {
                return ResourceManager.GetString("s_CANCEL_BUILD", resourceCulture);
            }
        }
        
        internal static string s_CANCEL_REVIVE {
            get {
                return ResourceManager.GetString("s_CANCEL_REVIVE", resourceCulture);
            }
        }
        
        internal static string s_CANCEL_TRAIN {
            get {
                return ResourceManager.GetString("s_CANCEL_TRAIN", resourceCulture);
            }
        }
        
        internal static string s_CANNIBALIZE {
            get {
                return ResourceManager.GetString("s_CANNIBALIZE", resourceCulture);
            }
        }
        
        internal static string s_CANNON_TOWER {
            get {
                return ResourceManager.GetString("s_CANNON_TOWER", resourceCulture);
            }
        }
        
        internal static string s_CAPTAIN {
            get {
                return ResourceManager.GetString("s_CAPTAIN", resourceCulture);
            }
        }
        
        internal static string s_CARGO_HOLD {
            get {
                return ResourceManager.GetString("s_CARGO_HOLD", resourceCulture);
            }
        }
        
        internal static string s_CARGO_HOLD_DEATH {
            get {
                return ResourceManager.GetString("s_CARGO_HOLD_DEATH", resourceCulture);
            }
        }
        
        internal static string s_CARRION_BEETLE {
            get {
                return ResourceManager.GetString("s_CARRION_BEETLE", resourceCulture);
            }
        }
        
        internal static string s_CARRION_BEETLES {
            get {
                return ResourceManager.GetString("s_CARRION_BEETLES", resourceCulture);
            }
        }
        
        internal static string s_CARRION_SWARM {
            get {
                return ResourceManager.GetString("s_CARRION_SWARM", resourceCulture);
            }
        }
        
        internal static string s_CASTER {
            get {
                return ResourceManager.GetString("s_CASTER", resourceCulture);
            }
        }
        
        internal static string s_CASTLE {
            get {
                return ResourceManager.GetString("s_CASTLE", resourceCulture);
            }
        }
        
        internal static string s_CELESTIAL_ORB_OF_SOULS {
            get {
                return ResourceManager.GetString("s_CELESTIAL_ORB_OF_SOULS", resourceCulture);
            }
        }
        
        internal static string s_CENTAUR_ARCHER {
            get {
                return ResourceManager.GetString("s_CENTAUR_ARCHER", resourceCulture);
            }
        }
        
        internal static string s_CENTAUR_DRUDGE {
            get {
                return ResourceManager.GetString("s_CENTAUR_DRUDGE", resourceCulture);
            }
        }
        
        internal static string s_CENTAUR_IMPALER {
            get {
                return ResourceManager.GetString("s_CENTAUR_IMPALER", resourceCulture);
            }
        }
        
        internal static string s_CENTAUR_KHAN {
            get {
                return ResourceManager.GetString("s_CENTAUR_KHAN", resourceCulture);
            }
        }
        
        internal static string s_CENTAUR_OUTRUNNER {
            get {
                return ResourceManager.GetString("s_CENTAUR_OUTRUNNER", resourceCulture);
            }
        }
        
        internal static string s_CENTAUR_SORCERER {
            get {
                return ResourceManager.GetString("s_CENTAUR_SORCERER", resourceCulture);
            }
        }
        
        internal static string s_CENTAUR_TENT {
            get {
                return ResourceManager.GetString("s_CENTAUR_TENT", resourceCulture);
            }
        }
        
        internal static string s_CHAIN_LIGHTNING {
            get {
                return ResourceManager.GetString("s_CHAIN_LIGHTNING", resourceCulture);
            }
        }
        
        internal static string s_Change_Shop_Buyer {
            get {
                return ResourceManager.GetString("s_Change_Shop_Buyer", resourceCulture);
            }
        }
        
        internal static string s_CHANNEL {
            get {
                return ResourceManager.GetString("s_CHANNEL", resourceCulture);
            }
        }
        
        internal static string s_CHAOS {
            get {
                return ResourceManager.GetString("s_CHAOS", resourceCulture);
            }
        }
        
        internal static string s_CHAOS_CARGO_LOAD {
            get {
                return ResourceManager.GetString("s_CHAOS_CARGO_LOAD", resourceCulture);
            }
        }
        
        internal static string s_CHAPLAIN {
            get {
                return ResourceManager.GetString("s_CHAPLAIN", resourceCulture);
            }
        }
        
        internal static string s_CHARGE_GOLD_AND_LUMBER {
            get {
                return ResourceManager.GetString("s_CHARGE_GOLD_AND_LUMBER", resourceCulture);
            }
        }
        
        internal static string s_CHARM {
            get {
                return ResourceManager.GetString("s_CHARM", resourceCulture);
            }
        }
        
        internal static string s_CHARMDARK_RANGER {
            get {
                return ResourceManager.GetString("s_CHARMDARK_RANGER", resourceCulture);
            }
        }
        
        internal static string s_CHEESE {
            get {
                return ResourceManager.GetString("s_CHEESE", resourceCulture);
            }
        }
        
        internal static string s_CHEMICAL_RAGE {
            get {
                return ResourceManager.GetString("s_CHEMICAL_RAGE", resourceCulture);
            }
        }
        
        internal static string s_CHICKEN {
            get {
                return ResourceManager.GetString("s_CHICKEN", resourceCulture);
            }
        }
        
        internal static string s_CHILD {
            get {
                return ResourceManager.GetString("s_CHILD", resourceCulture);
            }
        }
        
        internal static string s_CHILD1 {
            get {
                return ResourceManager.GetString("s_CHILD1", resourceCulture);
            }
        }
        
        internal static string s_CHIMAERA {
            get {
                return ResourceManager.GetString("s_CHIMAERA", resourceCulture);
            }
        }
        
        internal static string s_CHIMAERA_ROOST {
            get {
                return ResourceManager.GetString("s_CHIMAERA_ROOST", resourceCulture);
            }
        }
        
        internal static string s_CHURCH_MAGE_TOWER {
            get {
                return ResourceManager.GetString("s_CHURCH_MAGE_TOWER", resourceCulture);
            }
        }
        
        internal static string s_CIRCLE_OF_POWER {
            get {
                return ResourceManager.GetString("s_CIRCLE_OF_POWER", resourceCulture);
            }
        }
        
        internal static string s_CIRCLET_OF_NOBILITY {
            get {
                return ResourceManager.GetString("s_CIRCLET_OF_NOBILITY", resourceCulture);
            }
        }
        
        internal static string s_CITY_BUILDING {
            get {
                return ResourceManager.GetString("s_CITY_BUILDING", resourceCulture);
            }
        }
        
        internal static string s_CLARITY_POTION {
            get {
                return ResourceManager.GetString("s_CLARITY_POTION", resourceCulture);
            }
        }
        
        internal static string s_CLAWS_OF_ATTACK {
            get {
                return ResourceManager.GetString("s_CLAWS_OF_ATTACK", resourceCulture);
            }
        }
        
        internal static string s_CLEAVING_ATTACK {
            get {
                return ResourceManager.GetString("s_CLEAVING_ATTACK", resourceCulture);
            }
        }
        
        internal static string s_CLOAK_OF_FLAMES {
            get {
                return ResourceManager.GetString("s_CLOAK_OF_FLAMES", resourceCulture);
            }
        }
        
        internal static string s_CLOAK_OF_SHADOWS {
            get {
                return ResourceManager.GetString("s_CLOAK_OF_SHADOWS", resourceCulture);
            }
        }
        
        internal static string s_CLOCKWERK_GOBLIN {
            get {
                return ResourceManager.GetString("s_CLOCKWERK_GOBLIN", resourceCulture);
            }
        }
        
        internal static string s_CLOCKWORK_PENGUIN {
            get {
                return ResourceManager.GetString("s_CLOCKWORK_PENGUIN", resourceCulture);
            }
        }
        
        internal static string s_CLOUD {
            get {
                return ResourceManager.GetString("s_CLOUD", resourceCulture);
            }
        }
        
        internal static string s_CLOUD_EFFECT {
            get {
                return ResourceManager.GetString("s_CLOUD_EFFECT", resourceCulture);
            }
        }
        
        internal static string s_CLOUD_OF_FOG {
            get {
                return ResourceManager.GetString("s_CLOUD_OF_FOG", resourceCulture);
            }
        }
        
        internal static string s_CLUSTER_ROCKETS {
            get {
                return ResourceManager.GetString("s_CLUSTER_ROCKETS", resourceCulture);
            }
        }
        
        internal static string s_COLD_ARROWS {
            get {
                return ResourceManager.GetString("s_COLD_ARROWS", resourceCulture);
            }
        }
        
        internal static string s_COLD_TOWER {
            get {
                return ResourceManager.GetString("s_COLD_TOWER", resourceCulture);
            }
        }
        
        internal static string s_COMMAND_AURA {
            get {
                return ResourceManager.GetString("s_COMMAND_AURA", resourceCulture);
            }
        }
        
        internal static string s_CONTROL_MAGIC {
            get {
                return ResourceManager.GetString("s_CONTROL_MAGIC", resourceCulture);
            }
        }
        
        internal static string s_CORAL_BED {
            get {
                return ResourceManager.GetString("s_CORAL_BED", resourceCulture);
            }
        }
        
        internal static string s_CORPOREAL_FORM {
            get {
                return ResourceManager.GetString("s_CORPOREAL_FORM", resourceCulture);
            }
        }
        
        internal static string s_CORROSIVE_BREATH {
            get {
                return ResourceManager.GetString("s_CORROSIVE_BREATH", resourceCulture);
            }
        }
        
        internal static string s_CORRUPTED_ANCIENT_OF_WAR {
            get {
                return ResourceManager.GetString("s_CORRUPTED_ANCIENT_OF_WAR", resourceCulture);
            }
        }
        
        internal static string s_CORRUPTED_ANCIENT_PROTECTOR {
            get {
                return ResourceManager.GetString("s_CORRUPTED_ANCIENT_PROTECTOR", resourceCulture);
            }
        }
        
        internal static string s_CORRUPTED_MOON_WELL {
            get {
                return ResourceManager.GetString("s_CORRUPTED_MOON_WELL", resourceCulture);
            }
        }
        
        internal static string s_CORRUPTED_TREANT {
            get {
                return ResourceManager.GetString("s_CORRUPTED_TREANT", resourceCulture);
            }
        }
        
        internal static string s_CORRUPTED_TREE_OF_AGES {
            get {
                return ResourceManager.GetString("s_CORRUPTED_TREE_OF_AGES", resourceCulture);
            }
        }
        
        internal static string s_CORRUPTED_TREE_OF_ETERNITY {
            get {
                return ResourceManager.GetString("s_CORRUPTED_TREE_OF_ETERNITY", resourceCulture);
            }
        }
        
        internal static string s_CORRUPTED_TREE_OF_LIFE {
            get {
                return ResourceManager.GetString("s_CORRUPTED_TREE_OF_LIFE", resourceCulture);
            }
        }
        
        internal static string s_COUATL {
            get {
                return ResourceManager.GetString("s_COUATL", resourceCulture);
            }
        }
        
        internal static string s_CRAB {
            get {
                return ResourceManager.GetString("s_CRAB", resourceCulture);
            }
        }
        
        internal static string s_CREATE_CORPSE {
            get {
                return ResourceManager.GetString("s_CREATE_CORPSE", resourceCulture);
            }
        }
        
        internal static string s_CREATURE_ATTACK {
            get {
                return ResourceManager.GetString("s_CREATURE_ATTACK", resourceCulture);
            }
        }
        
        internal static string s_CREATURE_CARAPACE {
            get {
                return ResourceManager.GetString("s_CREATURE_CARAPACE", resourceCulture);
            }
        }
        
        internal static string s_CRIPPLE {
            get {
                return ResourceManager.GetString("s_CRIPPLE", resourceCulture);
            }
        }
        
        internal static string s_CRITICAL_STRIKE {
            get {
                return ResourceManager.GetString("s_CRITICAL_STRIKE", resourceCulture);
            }
        }
        
        internal static string s_CROW_FORM {
            get {
                return ResourceManager.GetString("s_CROW_FORM", resourceCulture);
            }
        }
        
        internal static string s_CROWN_OF_KINGS {
            get {
                return ResourceManager.GetString("s_CROWN_OF_KINGS", resourceCulture);
            }
        }
        
        internal static string s_CROWN_OF_THE_DEATHLORD {
            get {
                return ResourceManager.GetString("s_CROWN_OF_THE_DEATHLORD", resourceCulture);
            }
        }
        
        internal static string s_CRUSHING_WAVE {
            get {
                return ResourceManager.GetString("s_CRUSHING_WAVE", resourceCulture);
            }
        }
        
        internal static string s_CRYPT {
            get {
                return ResourceManager.GetString("s_CRYPT", resourceCulture);
            }
        }
        
        internal static string s_CRYPT_FIEND {
            get {
                return ResourceManager.GetString("s_CRYPT_FIEND", resourceCulture);
            }
        }
        
        internal static string s_CRYPT_LORD {
            get {
                return ResourceManager.GetString("s_CRYPT_LORD", resourceCulture);
            }
        }
        
        internal static string s_CRYSTAL_ARACHNATHID {
            get {
                return ResourceManager.GetString("s_CRYSTAL_ARACHNATHID", resourceCulture);
            }
        }
        
        internal static string s_CRYSTAL_BALL {
            get {
                return ResourceManager.GetString("s_CRYSTAL_BALL", resourceCulture);
            }
        }
        
        internal static string s_CURSE {
            get {
                return ResourceManager.GetString("s_CURSE", resourceCulture);
            }
        }
        
        internal static string s_CYCLONE {
            get {
                return ResourceManager.GetString("s_CYCLONE", resourceCulture);
            }
        }
        
        internal static string s_DALARAN_GUARD_TOWER {
            get {
                return ResourceManager.GetString("s_DALARAN_GUARD_TOWER", resourceCulture);
            }
        }
        
        internal static string s_DALARAN_MUTANT {
            get {
                return ResourceManager.GetString("s_DALARAN_MUTANT", resourceCulture);
            }
        }
        
        internal static string s_DALARAN_REJECT {
            get {
                return ResourceManager.GetString("s_DALARAN_REJECT", resourceCulture);
            }
        }
        
        internal static string s_DARK_CONVERSION {
            get {
                return ResourceManager.GetString("s_DARK_CONVERSION", resourceCulture);
            }
        }
        
        internal static string s_DARK_KNIGHT {
            get {
                return ResourceManager.GetString("s_DARK_KNIGHT", resourceCulture);
            }
        }
        
        internal static string s_DARK_MINION {
            get {
                return ResourceManager.GetString("s_DARK_MINION", resourceCulture);
            }
        }
        
        internal static string s_DARK_PORTAL {
            get {
                return ResourceManager.GetString("s_DARK_PORTAL", resourceCulture);
            }
        }
        
        internal static string s_DARK_RANGER {
            get {
                return ResourceManager.GetString("s_DARK_RANGER", resourceCulture);
            }
        }
        
        internal static string s_DARK_RITUAL {
            get {
                return ResourceManager.GetString("s_DARK_RITUAL", resourceCulture);
            }
        }
        
        internal static string s_DARK_SUMMONING {
            get {
                return ResourceManager.GetString("s_DARK_SUMMONING", resourceCulture);
            }
        }
        
        internal static string s_DARK_TROLL {
            get {
                return ResourceManager.GetString("s_DARK_TROLL", resourceCulture);
            }
        }
        
        internal static string s_DARK_TROLL_BERSERKER {
            get {
                return ResourceManager.GetString("s_DARK_TROLL_BERSERKER", resourceCulture);
            }
        }
        
        internal static string s_DARK_TROLL_HIGH_PRIEST {
            get {
                return ResourceManager.GetString("s_DARK_TROLL_HIGH_PRIEST", resourceCulture);
            }
        }
        
        internal static string s_DARK_TROLL_SHADOW_PRIEST {
            get {
                return ResourceManager.GetString("s_DARK_TROLL_SHADOW_PRIEST", resourceCulture);
            }
        }
        
        internal static string s_DARK_TROLL_TRAPPER {
            get {
                return ResourceManager.GetString("s_DARK_TROLL_TRAPPER", resourceCulture);
            }
        }
        
        internal static string s_DARK_TROLL_WARLORD {
            get {
                return ResourceManager.GetString("s_DARK_TROLL_WARLORD", resourceCulture);
            }
        }
        
        internal static string s_DARK_WIZARD {
            get {
                return ResourceManager.GetString("s_DARK_WIZARD", resourceCulture);
            }
        }
        
        internal static string s_DEATH_AND_DECAY {
            get {
                return ResourceManager.GetString("s_DEATH_AND_DECAY", resourceCulture);
            }
        }
        
        internal static string s_DEATH_COIL {
            get {
                return ResourceManager.GetString("s_DEATH_COIL", resourceCulture);
            }
        }
        
        internal static string s_DEATH_KNIGHT {
            get {
                return ResourceManager.GetString("s_DEATH_KNIGHT", resourceCulture);
            }
        }
        
        internal static string s_DEATH_PACT {
            get {
                return ResourceManager.GetString("s_DEATH_PACT", resourceCulture);
            }
        }
        
        internal static string s_DEATH_REVENANT {
            get {
                return ResourceManager.GetString("s_DEATH_REVENANT", resourceCulture);
            }
        }
        
        internal static string s_DEATH_TOWER {
            get {
                return ResourceManager.GetString("s_DEATH_TOWER", resourceCulture);
            }
        }
        
        internal static string s_DECEIVER {
            get {
                return ResourceManager.GetString("s_DECEIVER", resourceCulture);
            }
        }
        
        internal static string s_DEEPLORD_REVENANT {
            get {
                return ResourceManager.GetString("s_DEEPLORD_REVENANT", resourceCulture);
            }
        }
        
        internal static string s_DEFEND {
            get {
                return ResourceManager.GetString("s_DEFEND", resourceCulture);
            }
        }
        
        internal static string s_DEFILED_FOUNTAIN_OF_LIFE {
            get {
                return ResourceManager.GetString("s_DEFILED_FOUNTAIN_OF_LIFE", resourceCulture);
            }
        }
        
        internal static string s_DEMIGOD {
            get {
                return ResourceManager.GetString("s_DEMIGOD", resourceCulture);
            }
        }
        
        internal static string s_DEMOLISH {
            get {
                return ResourceManager.GetString("s_DEMOLISH", resourceCulture);
            }
        }
        
        internal static string s_DEMOLISHER {
            get {
                return ResourceManager.GetString("s_DEMOLISHER", resourceCulture);
            }
        }
        
        internal static string s_DEMON_GATE {
            get {
                return ResourceManager.GetString("s_DEMON_GATE", resourceCulture);
            }
        }
        
        internal static string s_DEMON_HUNTER {
            get {
                return ResourceManager.GetString("s_DEMON_HUNTER", resourceCulture);
            }
        }
        
        internal static string s_DEMONIC_FIGURINE {
            get {
                return ResourceManager.GetString("s_DEMONIC_FIGURINE", resourceCulture);
            }
        }
        
        internal static string s_DESTROYER {
            get {
                return ResourceManager.GetString("s_DESTROYER", resourceCulture);
            }
        }
        
        internal static string s_DESTROYER_FORM {
            get {
                return ResourceManager.GetString("s_DESTROYER_FORM", resourceCulture);
            }
        }
        
        internal static string s_DETECTION {
            get {
                return ResourceManager.GetString("s_DETECTION", resourceCulture);
            }
        }
        
        internal static string s_DETECTOR {
            get {
                return ResourceManager.GetString("s_DETECTOR", resourceCulture);
            }
        }
        
        internal static string s_DETONATE {
            get {
                return ResourceManager.GetString("s_DETONATE", resourceCulture);
            }
        }
        
        internal static string s_DEVOTION_AURA {
            get {
                return ResourceManager.GetString("s_DEVOTION_AURA", resourceCulture);
            }
        }
        
        internal static string s_DEVOUR {
            get {
                return ResourceManager.GetString("s_DEVOUR", resourceCulture);
            }
        }
        
        internal static string s_DEVOUR_CARGO {
            get {
                return ResourceManager.GetString("s_DEVOUR_CARGO", resourceCulture);
            }
        }
        
        internal static string s_DEVOUR_MAGIC {
            get {
                return ResourceManager.GetString("s_DEVOUR_MAGIC", resourceCulture);
            }
        }
        
        internal static string s_DIAMOND_OF_SUMMONING {
            get {
                return ResourceManager.GetString("s_DIAMOND_OF_SUMMONING", resourceCulture);
            }
        }
        
        internal static string s_DIMENSIONAL_GATE {
            get {
                return ResourceManager.GetString("s_DIMENSIONAL_GATE", resourceCulture);
            }
        }
        
        internal static string s_DIRE_FROST_WOLF {
            get {
                return ResourceManager.GetString("s_DIRE_FROST_WOLF", resourceCulture);
            }
        }
        
        internal static string s_DIRE_MAMMOTH {
            get {
                return ResourceManager.GetString("s_DIRE_MAMMOTH", resourceCulture);
            }
        }
        
        internal static string s_DIRE_QUILBEAST {
            get {
                return ResourceManager.GetString("s_DIRE_QUILBEAST", resourceCulture);
            }
        }
        
        internal static string s_DIRE_WOLF {
            get {
                return ResourceManager.GetString("s_DIRE_WOLF", resourceCulture);
            }
        }
        
        internal static string s_Disable {
            get {
                return ResourceManager.GetString("s_Disable", resourceCulture);
            }
        }
        
        internal static string s_Disable_autocast {
            get {
                return ResourceManager.GetString("s_Disable_autocast", resourceCulture);
            }
        }
        
        internal static string s_DISEASE {
            get {
                return ResourceManager.GetString("s_DISEASE", resourceCulture);
            }
        }
        
        internal static string s_DISEASE_CLOUD {
            get {
                return ResourceManager.GetString("s_DISEASE_CLOUD", resourceCulture);
            }
        }
        
        internal static string s_DISENCHANT {
            get {
                return ResourceManager.GetString("s_DISENCHANT", resourceCulture);
            }
        }
        
        internal static string s_DISMOUNT {
            get {
                return ResourceManager.GetString("s_DISMOUNT", resourceCulture);
            }
        }
        
        internal static string s_DISPEL_MAGIC {
            get {
                return ResourceManager.GetString("s_DISPEL_MAGIC", resourceCulture);
            }
        }
        
        internal static string s_DIVINE_SHIELD {
            get {
                return ResourceManager.GetString("s_DIVINE_SHIELD", resourceCulture);
            }
        }
        
        internal static string s_DIZZINESS {
            get {
                return ResourceManager.GetString("s_DIZZINESS", resourceCulture);
            }
        }
        
        internal static string s_DOG {
            get {
                return ResourceManager.GetString("s_DOG", resourceCulture);
            }
        }
        
        internal static string s_DOOM {
            get {
                return ResourceManager.GetString("s_DOOM", resourceCulture);
            }
        }
        
        internal static string s_DOOM_GUARD {
            get {
                return ResourceManager.GetString("s_DOOM_GUARD", resourceCulture);
            }
        }
        
        internal static string s_DOOMPIT_LORD {
            get {
                return ResourceManager.GetString("s_DOOMPIT_LORD", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_BARRACKS {
            get {
                return ResourceManager.GetString("s_DRAENEI_BARRACKS", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_CHIEFTAINS_HUT {
            get {
                return ResourceManager.GetString("s_DRAENEI_CHIEFTAINS_HUT", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_DARKSLAYER {
            get {
                return ResourceManager.GetString("s_DRAENEI_DARKSLAYER", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_DEMOLISHER {
            get {
                return ResourceManager.GetString("s_DRAENEI_DEMOLISHER", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_DISCIPLE {
            get {
                return ResourceManager.GetString("s_DRAENEI_DISCIPLE", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_GUARDIAN {
            get {
                return ResourceManager.GetString("s_DRAENEI_GUARDIAN", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_HARBINGER {
            get {
                return ResourceManager.GetString("s_DRAENEI_HARBINGER", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_HAVEN {
            get {
                return ResourceManager.GetString("s_DRAENEI_HAVEN", resourceCulture);
            }
        }
        
        internal static string s_DRAENEI_HUT {
            get {
                return ResourceManager.GetString("s_DRAENEI_HUT", resourceCulture);
            }
        }
    }
}
