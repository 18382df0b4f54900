/*
 * Maps numeric protocol command codes to protocol message classes and converts between raw byte
 * payloads and those message objects. One static CommunicationSerializer is shared by every call.
 * Incoming bytes go through toObject: the two-argument overload forwards the whole array to the
 * ranged overload, which wraps the chosen slice in a MemoryStream, picks the message class by
 * command code in one large switch, creates an empty instance and has the serializer fill it.
 * Outgoing objects go through toBytes, which serializes into a growable MemoryStream and copies
 * the written bytes into a new array. An unknown command code decodes to null instead of throwing.
 */
using ProtoBuf;

namespace Com.Cyvenex.H1.Communication
{
	/// <summary>
	/// Holds no instance state: every member is static, so callers use PBConvert.toObject(...) and
	/// PBConvert.toBytes(...) directly. The only shared field is the serializer, which is created
	/// once when the class is first used and reused for every decode and encode.
	/// </summary>
	public class PBConvert
	{

		/// <summary>
		/// CommunicationSerializer通过TypeModel创建
		/// </summary>
		private static CommunicationSerializer sTypeSerializer = new CommunicationSerializer ();


		//================激活协议===================//

		public static object toObject (int pCommand, byte[] outMessage)
		{
			// Decodes the entire array as one message by using offset 0 and length
			// outMessage.Length. A null array fails here with NullReferenceException on the Length
			// access, before the ranged overload is reached. An empty array gives a zero-length
			// stream, and what the new instance then holds is up to Deserialize.
			return toObject (pCommand, outMessage, 0, outMessage.Length);
		}

		/// <summary>
		/// Decodes only outMessage[offset] through outMessage[offset + length - 1], so a caller can
		/// pass a receive buffer that also holds a header or further messages without copying. For
		/// example, a 20-byte buffer with a 4-byte header gives offset 4 and length 16, and bytes 4
		/// to 19 are read. pCommand alone chooses the message class, and nothing in the bytes is
		/// compared against it. A wrong code therefore hands the bytes to the serializer as a
		/// different class.
		/// </summary>
		public static object toObject (int pCommand, byte[] outMessage, int offset, int length)
		{
			// Stays null unless a case below matches, so a null return is the only signal that the
			// command code was not recognised.
			object obj = null;
			// This MemoryStream constructor wraps the caller's array without copying it and cannot
			// be resized. It throws ArgumentNullException for a null array, and it throws if
			// offset or length is negative or if offset + length runs past the end of the array.
			// Position 0 of this stream corresponds to outMessage[offset], so the serializer never
			// sees bytes outside the slice. The using block disposes the stream once the switch
			// has finished, whichever case ran.
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(outMessage, offset, length)) { 
				// Each case follows the same three steps: assign a new empty instance of the class
				// for that code, pass it with the stream and its Type to the serializer, then
				// break. The Type argument must name the same class that was constructed.
				// Deserialize's return value is not used, so the object handed back to the caller
				// is always the instance created in the case and filled in place.
				switch (pCommand) {

				// 10001 is the shared error reply and does not belong to any request and reply
				// pair. From 10002 onward the codes come mostly in pairs: a request with the CS
				// prefix followed by a reply with the SC prefix.
				case 10001://ErrorMessage
					// A fresh instance is built on every call, so no decoded field values carry
					// over from one message to the next, even though the serializer itself is
					// shared.
					obj = new ErrorMessage ();
					sTypeSerializer.Deserialize (ms, obj, typeof(ErrorMessage));
					// Each case must end in break. C# rejects falling through from a non-empty
					// case into the next label at compile time, so a missing break shows up as a
					// build error, not as a wrong decode.
					break;

				// In this first block each request has an even code and its reply has the next odd
				// code, for example CSAskZoneList 10002 and SCAskZoneList 10003.
				case 10002://CSAskZoneList
					obj = new CSAskZoneList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskZoneList));
					break;

				// Both the CS and SC classes of every pair are decodable here. The same switch
				// therefore serves code that reads replies and code that reads requests, as long
				// as it passes the matching command number.
				case 10003://SCAskZoneList
					obj = new SCAskZoneList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskZoneList));
					break;

				case 10004://CSQuickLogin
					obj = new CSQuickLogin ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSQuickLogin));
					break;

				case 10005://SCQuickLogin
					obj = new SCQuickLogin ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCQuickLogin));
					break;

				case 10006://CSRegister
					obj = new CSRegister ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRegister));
					break;

				case 10007://SCRegister
					obj = new SCRegister ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRegister));
					break;

				case 10008://CSLogin
					obj = new CSLogin ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSLogin));
					break;

				case 10009://SCLogin
					obj = new SCLogin ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCLogin));
					break;

				case 10010://CSBeginGame
					obj = new CSBeginGame ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBeginGame));
					break;

				case 10011://SCBeginGame
					obj = new SCBeginGame ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBeginGame));
					break;

				case 10012://CSCheckSDK
					obj = new CSCheckSDK ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSCheckSDK));
					break;

				case 10013://SCCheckSDK
					obj = new SCCheckSDK ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCCheckSDK));
					break;

				case 10014://CSCheckOrder
					obj = new CSCheckOrder ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSCheckOrder));
					break;

				case 10015://SCCheckOrder
					obj = new SCCheckOrder ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCCheckOrder));
					break;

				case 10016://CSGoodsCompound
					obj = new CSGoodsCompound ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGoodsCompound));
					break;

				case 10017://SCGoodsCompound
					obj = new SCGoodsCompound ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGoodsCompound));
					break;

				case 10018://CSSellGoods
					obj = new CSSellGoods ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSellGoods));
					break;

				case 10019://SCSellGoods
					obj = new SCSellGoods ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSellGoods));
					break;

				case 10020://CSAdvanceHero
					obj = new CSAdvanceHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAdvanceHero));
					break;

				case 10021://SCAdvanceHero
					obj = new SCAdvanceHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAdvanceHero));
					break;

				case 10022://CSEvolvementHero
					obj = new CSEvolvementHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSEvolvementHero));
					break;

				case 10023://SCEvolvementHero
					obj = new SCEvolvementHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCEvolvementHero));
					break;

				case 10024://CSAddExpToHero
					obj = new CSAddExpToHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAddExpToHero));
					break;

				case 10025://SCAddExpToHero
					obj = new SCAddExpToHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAddExpToHero));
					break;

				case 10026://CSSummonHero
					obj = new CSSummonHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSummonHero));
					break;

				case 10027://SCSummonHero
					obj = new SCSummonHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSummonHero));
					break;

				case 10028://CSBeginBattle
					obj = new CSBeginBattle ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBeginBattle));
					break;

				case 10029://SCBeginBattle
					obj = new SCBeginBattle ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBeginBattle));
					break;

				case 10030://CSEndBattle
					obj = new CSEndBattle ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSEndBattle));
					break;

				case 10031://SCEndBattle
					obj = new SCEndBattle ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCEndBattle));
					break;

				case 10032://CSJumpBattle
					obj = new CSJumpBattle ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSJumpBattle));
					break;

				case 10033://SCJumpBattle
					obj = new SCJumpBattle ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCJumpBattle));
					break;

				case 10034://CSSellGoodsInShop
					obj = new CSSellGoodsInShop ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSellGoodsInShop));
					break;

				case 10035://SCSellGoodsInShop
					obj = new SCSellGoodsInShop ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSellGoodsInShop));
					break;

				case 10036://CSUpgradeHeroSkill
					obj = new CSUpgradeHeroSkill ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSUpgradeHeroSkill));
					break;

				case 10037://SCUpgradeHeroSkill
					obj = new SCUpgradeHeroSkill ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCUpgradeHeroSkill));
					break;

				case 10038://CSEquipToHero
					obj = new CSEquipToHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSEquipToHero));
					break;

				case 10039://SCEquipToHero
					obj = new SCEquipToHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCEquipToHero));
					break;

				case 10040://CSEquipsToHero
					obj = new CSEquipsToHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSEquipsToHero));
					break;

				case 10041://SCEquipsToHero
					obj = new SCEquipsToHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCEquipsToHero));
					break;

				case 10042://CSAskShopItemList
					obj = new CSAskShopItemList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskShopItemList));
					break;

				case 10043://SCAskShopItemList
					obj = new SCAskShopItemList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskShopItemList));
					break;

				case 10044://CSRefreshShop
					obj = new CSRefreshShop ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRefreshShop));
					break;

				case 10045://SCRefreshShop
					obj = new SCRefreshShop ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRefreshShop));
					break;

				case 10046://CSBuyItemInShop
					obj = new CSBuyItemInShop ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBuyItemInShop));
					break;

				case 10047://SCBuyItemInShop
					obj = new SCBuyItemInShop ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBuyItemInShop));
					break;

				case 10048://CSFinishTask
					obj = new CSFinishTask ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSFinishTask));
					break;

				case 10049://SCFinishTask
					obj = new SCFinishTask ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCFinishTask));
					break;

				case 10050://CSAskTaskList
					obj = new CSAskTaskList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskTaskList));
					break;

				case 10051://SCAskTaskList
					obj = new SCAskTaskList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskTaskList));
					break;

				case 10052://CSRandomName
					obj = new CSRandomName ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRandomName));
					break;

				case 10053://SCRandomName
					obj = new SCRandomName ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRandomName));
					break;

				case 10054://CSChangePlayerName
					obj = new CSChangePlayerName ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChangePlayerName));
					break;
				// 10055 and 10056 sit between CSChangePlayerName (10054) and its reply
				// SCChangePlayerName (10057). A request and its reply are therefore not always
				// adjacent codes. From 10058 the even-request, odd-reply pattern resumes.
				case 10055:    //CSChanageHeadPoto
					obj = new CSChanageHeadPoto ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChanageHeadPoto));
					break;
				case 10056:    //SCChanageHeadPoto
					obj = new SCChanageHeadPoto ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCChanageHeadPoto));
					break;


				// The reply to 10054 is this code, 10057, not 10055. Code that finds a reply by
				// adding one to a request code would land on CSChanageHeadPoto here.
				case 10057://SCChangePlayerName
					obj = new SCChangePlayerName ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCChangePlayerName));
					break;

				case 10058://CSBuyPower
					obj = new CSBuyPower ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBuyPower));
					break;

				case 10059://SCBuyPower
					obj = new SCBuyPower ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBuyPower));
					break;

				case 10060://CSAddObject
					obj = new CSAddObject ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAddObject));
					break;

				case 10061://SCAddObject
					obj = new SCAddObject ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAddObject));
					break;

				case 10062://CSSignIn
					obj = new CSSignIn ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSignIn));
					break;

				case 10063://SCSignIn
					obj = new SCSignIn ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSignIn));
					break;

				case 10064://CSAskSignInInfo
					obj = new CSAskSignInInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskSignInInfo));
					break;

				case 10065://SCAskSignInInfo
					obj = new SCAskSignInInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskSignInInfo));
					break;

				case 10066://CSAskSignInPlayerInfo
					obj = new CSAskSignInPlayerInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskSignInPlayerInfo));
					break;

				case 10067://SCAskSignInPlayerInfo
					obj = new SCAskSignInPlayerInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskSignInPlayerInfo));
					break;

				case 10068://CSUseGoldFinger
					obj = new CSUseGoldFinger ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSUseGoldFinger));
					break;

				case 10069://SCUseGoldFinger
					obj = new SCUseGoldFinger ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCUseGoldFinger));
					break;

				case 10070://CSGetMail
					obj = new CSGetMail ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetMail));
					break;

				case 10071://SCGetMail
					obj = new SCGetMail ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetMail));
					break;

				case 10072://CSMailReadState
					obj = new CSMailReadState ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSMailReadState));
					break;

				case 10073://SCMailReadState
					obj = new SCMailReadState ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCMailReadState));
					break;

				case 10074://CSGetMailAccessory
					obj = new CSGetMailAccessory ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetMailAccessory));
					break;

				case 10075://SCGetMailAccessory
					obj = new SCGetMailAccessory ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetMailAccessory));
					break;

				case 10076://CSAskBoxList
					obj = new CSAskBoxList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskBoxList));
					break;

				case 10077://SCAskBoxList
					obj = new SCAskBoxList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskBoxList));
					break;

				case 10078://CSGamble
					obj = new CSGamble ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGamble));
					break;

				case 10079://SCGamble
					obj = new SCGamble ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGamble));
					break;

				case 10080://CSBuySkillPoint
					obj = new CSBuySkillPoint ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBuySkillPoint));
					break;

				case 10081://SCBuySkillPoint
					obj = new SCBuySkillPoint ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBuySkillPoint));
					break;

				case 10082://CSGetServerTime
					obj = new CSGetServerTime ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetServerTime));
					break;

				case 10083://SCGetServerTime
					obj = new SCGetServerTime ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetServerTime));
					break;

				case 10084://CSInitPlayerExtends
					obj = new CSInitPlayerExtends ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSInitPlayerExtends));
					break;

				case 10085://SCInitPlayerExtends
					obj = new SCInitPlayerExtends ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCInitPlayerExtends));
					break;

				case 10086://CSResetCopyTimes
					obj = new CSResetCopyTimes ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSResetCopyTimes));
					break;

				case 10087://SCResetCopyTimes
					obj = new SCResetCopyTimes ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCResetCopyTimes));
					break;

				case 10088://CSEquipEnchanting
					obj = new CSEquipEnchanting ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSEquipEnchanting));
					break;

				case 10089://SCEquipEnchanting
					obj = new SCEquipEnchanting ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCEquipEnchanting));
					break;

				case 10090://CSAutoEquipEnchanting
					obj = new CSAutoEquipEnchanting ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAutoEquipEnchanting));
					break;

				case 10091://SCAutoEquipEnchanting
					obj = new SCAutoEquipEnchanting ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAutoEquipEnchanting));
					break;

				case 10092://CSInitArena
					obj = new CSInitArena ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSInitArena));
					break;

				case 10093://SCInitArena
					obj = new SCInitArena ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCInitArena));
					break;

				case 10094://CSIntoArena
					obj = new CSIntoArena ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSIntoArena));
					break;

				case 10095://SCIntoArena
					obj = new SCIntoArena ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCIntoArena));
					break;

				case 10096://CSChangeArenaEnemy
					obj = new CSChangeArenaEnemy ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChangeArenaEnemy));
					break;

				case 10097://SCChangeArenaEnemy
					obj = new SCChangeArenaEnemy ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCChangeArenaEnemy));
					break;

				case 10098://CSGetRankInfo
					obj = new CSGetRankInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetRankInfo));
					break;

				case 10099://SCGetRankInfo
					obj = new SCGetRankInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetRankInfo));
					break;

				case 10100://CSGetArenaReport
					obj = new CSGetArenaReport ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetArenaReport));
					break;

				case 10101://SCGetArenaReport
					obj = new SCGetArenaReport ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetArenaReport));
					break;

				case 10102://CSLookArenaAttackReport
					obj = new CSLookArenaAttackReport ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSLookArenaAttackReport));
					break;

				case 10103://SCLookArenaAttackReport
					obj = new SCLookArenaAttackReport ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCLookArenaAttackReport));
					break;

				case 10104://CSGetPlayerInfo
					obj = new CSGetPlayerInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetPlayerInfo));
					break;

				case 10105://SCGetPlayerInfo
					obj = new SCGetPlayerInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetPlayerInfo));
					break;

				case 10106://CSBuyArenaTimes
					obj = new CSBuyArenaTimes ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBuyArenaTimes));
					break;

				case 10107://SCBuyArenaTimes
					obj = new SCBuyArenaTimes ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBuyArenaTimes));
					break;

				case 10108://CSArenaShowRedPoint
					obj = new CSArenaShowRedPoint ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSArenaShowRedPoint));
					break;

				case 10109://SCArenaShowRedPoint
					obj = new SCArenaShowRedPoint ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCArenaShowRedPoint));
					break;

				case 10110://CSKillCoolingTime
					obj = new CSKillCoolingTime ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSKillCoolingTime));
					break;

				case 10111://SCKillCoolingTime
					obj = new SCKillCoolingTime ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCKillCoolingTime));
					break;

				case 10112://CSArenaAttack
					obj = new CSArenaAttack ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSArenaAttack));
					break;

				case 10113://SCArenaAttack
					obj = new SCArenaAttack ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCArenaAttack));
					break;

				case 10114://CSArenaResult
					obj = new CSArenaResult ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSArenaResult));
					break;

				case 10115://SCArenaResult
					obj = new SCArenaResult ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCArenaResult));
					break;

				case 10116://CSAskExpeditionInfo
					obj = new CSAskExpeditionInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskExpeditionInfo));
					break;

				case 10117://SCAskExpeditionInfo
					obj = new SCAskExpeditionInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskExpeditionInfo));
					break;

				case 10118://CSResetExpedition
					obj = new CSResetExpedition ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSResetExpedition));
					break;

				case 10119://SCResetExpedition
					obj = new SCResetExpedition ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCResetExpedition));
					break;

				case 10120://CSSettleExpedition
					obj = new CSSettleExpedition ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSettleExpedition));
					break;

				case 10121://SCSettleExpedition
					obj = new SCSettleExpedition ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSettleExpedition));
					break;

				case 10122://CSExpeditionBox
					obj = new CSExpeditionBox ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSExpeditionBox));
					break;

				case 10123://SCExpeditionBox
					obj = new SCExpeditionBox ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCExpeditionBox));
					break;

				case 10124://CSExpeditionEmploy
					obj = new CSExpeditionEmploy ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSExpeditionEmploy));
					break;

				case 10125://SCExpeditionEmploy
					obj = new SCExpeditionEmploy ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCExpeditionEmploy));
					break;

				case 10126://CSInitExpeditionCopy
					obj = new CSInitExpeditionCopy ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSInitExpeditionCopy));
					break;

				case 10127://SCInitExpeditionCopy
					obj = new SCInitExpeditionCopy ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCInitExpeditionCopy));
					break;

				case 10128://CSStartExpedition
					obj = new CSStartExpedition ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSStartExpedition));
					break;

				case 10129://SCStartExpedition
					obj = new SCStartExpedition ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCStartExpedition));
					break;

				case 10130://CSAskPlayerMineralList
					obj = new CSAskPlayerMineralList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskPlayerMineralList));
					break;

				case 10131://SCAskPlayerMineralList
					obj = new SCAskPlayerMineralList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskPlayerMineralList));
					break;

				case 10132://CSSearchMineral
					obj = new CSSearchMineral ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSearchMineral));
					break;

				case 10133://SCSearchMineral
					obj = new SCSearchMineral ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSearchMineral));
					break;

				case 10134://CSBeginAttackMineral
					obj = new CSBeginAttackMineral ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBeginAttackMineral));
					break;

				case 10135://SCBeginAttackMineral
					obj = new SCBeginAttackMineral ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBeginAttackMineral));
					break;

				case 10136://CSEndAttackMineral
					obj = new CSEndAttackMineral ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSEndAttackMineral));
					break;

				case 10137://SCEndAttackMineral
					obj = new SCEndAttackMineral ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCEndAttackMineral));
					break;

				case 10138://CSChangeDefendHero
					obj = new CSChangeDefendHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChangeDefendHero));
					break;

				case 10139://SCChangeDefendHero
					obj = new SCChangeDefendHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCChangeDefendHero));
					break;

				case 10140://CSLeaveMineral
					obj = new CSLeaveMineral ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSLeaveMineral));
					break;

				case 10141://SCLeaveMineral
					obj = new SCLeaveMineral ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCLeaveMineral));
					break;

				case 10142://CSSendDefendInvite
					obj = new CSSendDefendInvite ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSendDefendInvite));
					break;

				case 10143://SCSendDefendInvite
					obj = new SCSendDefendInvite ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSendDefendInvite));
					break;

				case 10144://CSViewDefendHistory
					obj = new CSViewDefendHistory ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSViewDefendHistory));
					break;

				case 10145://SCViewDefendHistory
					obj = new SCViewDefendHistory ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCViewDefendHistory));
					break;

				case 10146://CSViewDefendHistoryDetail
					obj = new CSViewDefendHistoryDetail ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSViewDefendHistoryDetail));
					break;

				case 10147://SCViewDefendHistoryDetail
					obj = new SCViewDefendHistoryDetail ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCViewDefendHistoryDetail));
					break;

				case 10148://CSGetDefendPower
					obj = new CSGetDefendPower ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetDefendPower));
					break;

				case 10149://SCGetDefendPower
					obj = new SCGetDefendPower ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetDefendPower));
					break;

				case 10150://CSReChargeTest
					obj = new CSReChargeTest ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSReChargeTest));
					break;

				case 10151://SCReChargeTest
					obj = new SCReChargeTest ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCReChargeTest));
					break;

				case 10152://CSReCharge
					obj = new CSReCharge ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSReCharge));
					break;

				case 10153://SCReCharge
					obj = new SCReCharge ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCReCharge));
					break;

				case 10154://CSAskReChargeList
					obj = new CSAskReChargeList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskReChargeList));
					break;

				case 10155://SCAskReChargeList
					obj = new SCAskReChargeList ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskReChargeList));
					break;

				case 10156://CSUseActiveCode
					obj = new CSUseActiveCode ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSUseActiveCode));
					break;

				case 10157://SCUseActiveCode
					obj = new SCUseActiveCode ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCUseActiveCode));
					break;

				case 10158://CSGameState
					obj = new CSGameState ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGameState));
					break;

				case 10159://SCGameState
					obj = new SCGameState ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGameState));
					break;

				case 10160://CSChangeUserGuide
					obj = new CSChangeUserGuide ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChangeUserGuide));
					break;

				case 10161://SCChangeUserGuide
					obj = new SCChangeUserGuide ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCChangeUserGuide));
					break;

				case 10162://CSGameVersion
					obj = new CSGameVersion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGameVersion));
					break;

				case 10163://SCGameVersion
					obj = new SCGameVersion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGameVersion));
					break;

				case 10164://CSAskUnionInfo
					obj = new CSAskUnionInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskUnionInfo));
					break;

				case 10165://SCAskUnionInfo
					obj = new SCAskUnionInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskUnionInfo));
					break;

				case 10166://CSCreateUnion
					obj = new CSCreateUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSCreateUnion));
					break;

				case 10167://SCCreateUnion
					obj = new SCCreateUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCCreateUnion));
					break;

				case 10168://CSSearchUnion
					obj = new CSSearchUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSearchUnion));
					break;

				case 10169://SCSearchUnion
					obj = new SCSearchUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSearchUnion));
					break;

				case 10170://CSAskUnionApply
					obj = new CSAskUnionApply ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskUnionApply));
					break;

				case 10171://SCAskUnionApply
					obj = new SCAskUnionApply ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskUnionApply));
					break;

				case 10172://CSApplyUnion
					obj = new CSApplyUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSApplyUnion));
					break;

				case 10173://SCApplyUnion
					obj = new SCApplyUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCApplyUnion));
					break;

				case 10174://CSConfirmApply
					obj = new CSConfirmApply ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSConfirmApply));
					break;

				case 10175://SCConfirmApply
					obj = new SCConfirmApply ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCConfirmApply));
					break;

				case 10176://CSModifyUnionNotice
					obj = new CSModifyUnionNotice ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSModifyUnionNotice));
					break;

				case 10177://SCModifyUnionNotice
					obj = new SCModifyUnionNotice ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCModifyUnionNotice));
					break;

				case 10178://CSModifyUnion
					obj = new CSModifyUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSModifyUnion));
					break;

				case 10179://SCModifyUnion
					obj = new SCModifyUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCModifyUnion));
					break;

				case 10180://CSDissolveUnion
					obj = new CSDissolveUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSDissolveUnion));
					break;

				case 10181://SCDissolveUnion
					obj = new SCDissolveUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCDissolveUnion));
					break;

				case 10182://CSUnionManage
					obj = new CSUnionManage ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSUnionManage));
					break;

				case 10183://SCUnionManage
					obj = new SCUnionManage ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCUnionManage));
					break;

				case 10184://CSLeaveUnion
					obj = new CSLeaveUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSLeaveUnion));
					break;

				case 10185://SCLeaveUnion
					obj = new SCLeaveUnion ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCLeaveUnion));
					break;

				case 10186://CSWorshipGive
					obj = new CSWorshipGive ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSWorshipGive));
					break;

				case 10187://SCWorshipGive
					obj = new SCWorshipGive ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCWorshipGive));
					break;

				case 10188://CSWorshipGet
					obj = new CSWorshipGet ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSWorshipGet));
					break;

				case 10189://SCWorshipGet
					obj = new SCWorshipGet ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCWorshipGet));
					break;

				case 10190://CSGetWorshipInfo
					obj = new CSGetWorshipInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetWorshipInfo));
					break;

				case 10191://SCGetWorshipInfo
					obj = new SCGetWorshipInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetWorshipInfo));
					break;

				case 10192://CSSqliteUnzipPwd
					obj = new CSSqliteUnzipPwd ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSqliteUnzipPwd));
					break;

				case 10193://SCSqliteUnzipPwd
					obj = new SCSqliteUnzipPwd ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSqliteUnzipPwd));
					break;

				case 10194://CSChangeLastLoginTime
					obj = new CSChangeLastLoginTime ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChangeLastLoginTime));
					break;

				case 10195://SCChangeLastLoginTime
					obj = new SCChangeLastLoginTime ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCChangeLastLoginTime));
					break;

				case 10196://CSRefreshData
					obj = new CSRefreshData ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRefreshData));
					break;

				case 10197://SCRefreshData
					obj = new SCRefreshData ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRefreshData));
					break;

				case 10198://CSAskLevGiftReward
					obj = new CSAskLevGiftReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskLevGiftReward));
					break;

				case 10199://SCAskLevGiftReward
					obj = new SCAskLevGiftReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskLevGiftReward));
					break;

				case 10200://CSGetLevReward
					obj = new CSGetLevReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetLevReward));
					break;

				case 10201://SCGetLevReward
					obj = new SCGetLevReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetLevReward));
					break;

				case 10202://CSAskRechargeReward
					obj = new CSAskRechargeReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskRechargeReward));
					break;
				
				case 10203://SCAskRechargeReward 
					obj = new SCAskRechargeReward();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskRechargeReward));
					break;

				case 10204://CSCheckOrderApple
					obj = new CSCheckOrderApple ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSCheckOrderApple));
					break;

				case 10205://SCCheckOrderApple
					obj = new SCCheckOrderApple ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCCheckOrderApple));
					break;

				case 10206://CSEnterHeroCamp
					obj = new CSEnterHeroCamp ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSEnterHeroCamp));
					break;

				case 10207://SCEnterHeroCamp
					obj = new SCEnterHeroCamp ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCEnterHeroCamp));
					break;

				case 10208://CSSendHero
					obj = new CSSendHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSSendHero));
					break;

				case 10209://SCSendHero
					obj = new SCSendHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCSendHero));
					break;

				case 10210://CSRecallHero
					obj = new CSRecallHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRecallHero));
					break;

				case 10211://SCRecallHero
					obj = new SCRecallHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRecallHero));
					break;

				case 10212://CSAskHeroCamp
					obj = new CSAskHeroCamp ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskHeroCamp));
					break;

				case 10213://SCAskHeroCamp
					obj = new SCAskHeroCamp ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskHeroCamp));
					break;

				case 10214://CSConfirmEmploy
					obj = new CSConfirmEmploy ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSConfirmEmploy));
					break;

				case 10215://SCConfirmEmploy
					obj = new SCConfirmEmploy ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCConfirmEmploy));
					break;

				case 10216://CSGetHeroInfo
					obj = new CSGetHeroInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetHeroInfo));
					break;

				case 10217://SCGetHeroInfo
					obj = new SCGetHeroInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetHeroInfo));
					break;

				case 10218://CSShareInfo
					obj = new CSShareInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSShareInfo));
					break;

				case 10219://SCShareInfo
					obj = new SCShareInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCShareInfo));
					break;

				case 10220://CSEnterWorldBoss
					obj = new CSEnterWorldBoss ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSEnterWorldBoss));
					break;

				case 10221://SCEnterWorldBoss
					obj = new SCEnterWorldBoss ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCEnterWorldBoss));
					break;

				case 10222://CSRefreshWorldBossData
					obj = new CSRefreshWorldBossData ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRefreshWorldBossData));
					break;

				case 10223://SCRefreshWorldBossData
					obj = new SCRefreshWorldBossData ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRefreshWorldBossData));
					break;

				case 10224://CSWorldBossDamageRank
					obj = new CSWorldBossDamageRank ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSWorldBossDamageRank));
					break;

				case 10225://SCWorldBossDamageRank
					obj = new SCWorldBossDamageRank ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCWorldBossDamageRank));
					break;

				case 10226://CSBeginBattleWorldBoss
					obj = new CSBeginBattleWorldBoss ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBeginBattleWorldBoss));
					break;

				case 10227://SCBeginBattleWorldBoss
					obj = new SCBeginBattleWorldBoss ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBeginBattleWorldBoss));
					break;

				case 10228://CSClearWorldBossBattleCD
					obj = new CSClearWorldBossBattleCD ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSClearWorldBossBattleCD));
					break;

				case 10229://SCClearWorldBossBattleCD
					obj = new SCClearWorldBossBattleCD ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCClearWorldBossBattleCD));
					break;

				case 10230://CSBuyBattleBuff
					obj = new CSBuyBattleBuff ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSBuyBattleBuff));
					break;

				case 10231://SCBuyBattleBuff
					obj = new SCBuyBattleBuff ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCBuyBattleBuff));
					break;

				case 10232://CSTakeRankReward
					obj = new CSTakeRankReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSTakeRankReward));
					break;

				case 10233://SCTakeRankReward
					obj = new SCTakeRankReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCTakeRankReward));
					break;

				// CSChatSend (10234) has no SC partner in this switch, and CSChatGet takes the
				// very next code, 10235. From this point the parity flips: requests get odd codes
				// and replies get even ones (SCChatGet 10236, CSChatGetWorldTimes 10237,
				// SCChatGetWorldTimes 10238). Code that tells direction by parity would misjudge
				// messages on one side of this point.
				case 10234://CSChatSend
					obj = new CSChatSend ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChatSend));
					break;

				case 10235://CSChatGet
					obj = new CSChatGet ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChatGet));
					break;

				case 10236://SCChatGet
					obj = new SCChatGet ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCChatGet));
					break;

				case 10237://CSChatGetWorldTimes
					obj = new CSChatGetWorldTimes ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSChatGetWorldTimes));
					break;

				case 10238://SCChatGetWorldTimes
					obj = new SCChatGetWorldTimes ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCChatGetWorldTimes));
					break;

				case 10239://CSGetInvitationReward
					obj = new CSGetInvitationReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetInvitationReward));
					break;

				case 10240://SCGetInvitationReward
					obj = new SCGetInvitationReward ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetInvitationReward));
					break;

				case 10241://CSGetWuLinInfo
					obj = new CSGetWuLinInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetWuLinInfo));
					break;

				case 10242://SCGetWuLinInfo
					obj = new SCGetWuLinInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetWuLinInfo));
					break;

				case 10243://CSGetWuLinBattleByRound
					obj = new CSGetWuLinBattleByRound ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetWuLinBattleByRound));
					break;

				case 10244://SCGetWuLinBattleByRound
					obj = new SCGetWuLinBattleByRound ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetWuLinBattleByRound));
					break;

				case 10245://CSRefreshWuLinInfo
					obj = new CSRefreshWuLinInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRefreshWuLinInfo));
					break;

				case 10246://SCRefreshWuLinInfo
					obj = new SCRefreshWuLinInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRefreshWuLinInfo));
					break;

				case 10247://CSAskMyWuLinHeroInfo
					obj = new CSAskMyWuLinHeroInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskMyWuLinHeroInfo));
					break;

				case 10248://SCAskMyWuLinHeroInfo
					obj = new SCAskMyWuLinHeroInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskMyWuLinHeroInfo));
					break;

				case 10249://CSAskLastWeekWuLinRank
					obj = new CSAskLastWeekWuLinRank ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskLastWeekWuLinRank));
					break;

				case 10250://SCAskLastWeekWuLinRank
					obj = new SCAskLastWeekWuLinRank ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskLastWeekWuLinRank));
					break;

				case 10251://CSAskWuLinBattleInfo
					obj = new CSAskWuLinBattleInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskWuLinBattleInfo));
					break;

				case 10252://SCAskWuLinBattleInfo
					obj = new SCAskWuLinBattleInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskWuLinBattleInfo));
					break;

				case 10253://CSAskGuessAllInfo
					obj = new CSAskGuessAllInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskGuessAllInfo));
					break;

				case 10254://SCAskGuessAllInfo
					obj = new SCAskGuessAllInfo ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskGuessAllInfo));
					break;

				// From here the cases carry no trailing name comment, so the class being
				// constructed is the only record of what each code means. Pairs keep the flipped
				// pattern of odd request and even reply, for example 10255 CSAskGuessPlayerInfo
				// and 10256 SCAskGuessPlayerInfo.
				case 10255:
					obj = new CSAskGuessPlayerInfo();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskGuessPlayerInfo));
					break;
				
				case 10256:
					obj = new SCAskGuessPlayerInfo();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskGuessPlayerInfo));
					break;

				case 10257:
					obj = new CSAskForbidPlayerInfo();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskForbidPlayerInfo));
					break;

				case 10258:
					obj = new SCAskForbidPlayerInfo();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskForbidPlayerInfo));
					break;

				case 10259:
					obj = new CSConfirmForbidWuLinHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSConfirmForbidWuLinHero));
					break;

				case 10260:
					obj = new SCConfirmForbidWuLinHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCConfirmForbidWuLinHero));
					break;

				case 10261:
					obj = new CSAskMyForbidWuLinHero();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSAskMyForbidWuLinHero));
					break;

				case 10262:
					obj = new SCAskMyForbidWuLinHero ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCAskMyForbidWuLinHero));
					break;

				// The guessing messages are spread over several pairs (10253/10254, 10255/10256
				// and this 10263/10264), not a contiguous block, so their codes cannot be derived
				// from a base number.
				case 10263:
					obj = new CSGuessConfirm ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGuessConfirm));
					break;

				case 10264:
					obj = new SCGuessConfirm ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGuessConfirm));
					break;

				case 10265:
					obj = new CSRefreshGoods ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRefreshGoods));
					break;

				case 10266:
					obj = new SCRefreshGoods ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRefreshGoods));
					break;

				case 10267:
					obj = new CSGetCopyOpenState ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetCopyOpenState));
					break;

				case 10268:
					obj = new SCGetCopyOpenState ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetCopyOpenState));
					break;

				case 10269:
					obj = new CSGetDiscountState ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetDiscountState));
					break;
			
				case 10270:
					obj = new SCGetDiscountState ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetDiscountState));
					break;

				case 10271:
					obj = new CSRefreshRollNotice ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSRefreshRollNotice));
					break;

				case 10272:
					obj = new SCRefreshRollNotice ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCRefreshRollNotice));
					break;

				case 10273:
					obj = new CSGetActivityPanel ();
					sTypeSerializer.Deserialize (ms, obj, typeof(CSGetActivityPanel));
					break;

				// A new command needs its own case with a code not used above. The compiler
				// rejects a duplicate case label, so reusing a number fails the build instead of
				// silently shadowing an existing message.
				case 10274:
					obj = new SCGetActivityPanel ();
					sTypeSerializer.Deserialize (ms, obj, typeof(SCGetActivityPanel));
					break;

				// Any code that is not listed, such as one below 10001 or above 10274, ends here
				// with obj still null. The stream is still disposed, and this method raises no
				// exception for it.
				default:
					break;
				}
			}

			// Callers must check for null before casting. A non-null result is an instance of the
			// class chosen for pCommand, typed as object, so it needs an explicit cast, for
			// example (SCLogin)toObject(10009, bytes).
			return obj;
		}

		/// <summary>
		/// 将对象序列化为字节数组
		/// </summary>
		/// <param name="pCommand">
		///协议号
		/// </param>
		public static byte[] toBytes (int pCommand, object pObject)
		{
			// Encodes pObject by writing it into an in-memory stream, rewinding, and copying
			// exactly the written bytes into a new array. arr is assigned inside the using block
			// so the array outlives the stream once it is disposed.
			byte[] arr = null;
			// The parameterless MemoryStream grows as data is written, so the encoded size need
			// not be known in advance.
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
				// Writes to a MemoryStream advance its Position, so after serialization the
				// position sits past the written data.
				sTypeSerializer.Serialize (ms, pObject);
				// Rewinding is required. Without it, Read would start at the end of the data, copy
				// nothing, and leave the new array at its default values although it has the right
				// length.
				ms.Position = 0;
				// Length is the number of bytes written, for example 12 for a 12-byte message,
				// regardless of the stream's internal capacity. A MemoryStream's buffer is an
				// int-indexed array, so the cast to int cannot drop any bytes.
				int length = (int)ms.Length;
				arr = new byte[length];
				// With the stream at position 0 and length equal to its Length, this Read copies
				// the encoded bytes from the start into arr.
				ms.Read (arr, 0, length);
			}
			// Each call returns a new array that the caller owns. An object that serializes to
			// zero bytes gives an empty array, not null.
			return arr;
		}
	}
}
