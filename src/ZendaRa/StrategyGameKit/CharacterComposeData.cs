/*
 * Serializable record pairing a character id with two compose ids, gold amounts and a success
 * rate.
 */
namespace ZendaRa.StrategyGameKit
{
    [System.Serializable]
    public class CharacterComposeData
    {

		public string characterId;
		public string characterCompose1;
		public string characterCompose2;
        public int gold;
		public float successRate;
		public int successNeedGold;	

    }
}
