/*
 * Loads the profile of one rival racer into protected fields and exposes it through getters. On
 * Awake it reads the defeated-opponent count from the scene's Singleton component and loads the
 * entry one past that count. SetRespectiveGangValues first zeroes the upgrade levels, decal and
 * colour, then fills the rest from a switch over IDs 1 to 9, and any other ID gets placeholder
 * values. The two teasing lookups are separate. They map an index to fixed text and share no state
 * with the profile.
 */
using UnityEngine;

public class GangDetails : MonoBehaviour {

	/// <summary>
	/// Upgrade levels for the rival car. Across the nine cases they range from 3 to 5, and
	/// SetDefaultValues returns each to 0 before every load.
	/// </summary>
	protected int EngineUpgradeLevel, TurboUpgradeLevel, Int_Ex_UpgradeLevel, TyreUpgradeLevel, BodyUpgradeLevel, NitroUpgradeLevel;
	protected int Decal, Colour;
	protected int CarID;
	protected int CPI_Level;
	protected int RewardAmount;
	/// <summary>
	/// Starting as empty strings means the getters never return null, even if they are read before
	/// a profile has been loaded.
	/// </summary>
	protected string PlayerName = string.Empty, CarName = string.Empty, Dialogue = string.Empty,DefeatScreenDialogue = string.Empty;
	/// <summary>
	/// The table uses only 1 or 2. The default stays at 1 until a case sets it.
	/// </summary>
	protected int DistanceType = 1;
	private Singleton singletonObj ;
	// Use this for initialization
	private void Awake() {
		// Needs an active object named "Singleton" that carries a Singleton component. If there is
		// none, Find returns null and the chained GetComponent call throws, so no profile is
		// loaded.
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		// Case labels start at 1, hence the +1. With 0 opponents defeated, case 1 loads; with 8
		// defeated, case 9 loads; with 9 or more, the default branch loads.
		SetRespectiveGangValues(singletonObj.GetNumberOfOpponentsDefeated()+1);
	}
	/// <summary>
	/// Each getter returns whatever the most recent SetRespectiveGangValues call stored.
	/// </summary>
	public int GetEngineUpgradeLevel() {
		return EngineUpgradeLevel;
	}
	public int GetTurboUpgradeLevel() {
		return TurboUpgradeLevel;
	}
	public int GetInt_Ex_UpgradeLevel() {
		return Int_Ex_UpgradeLevel;
	}
	public int GetTyreUpgradeLevel() {
		return TyreUpgradeLevel;
	}
	public int GetBodyUpgradeLevel() {
		return BodyUpgradeLevel;
	}
	public int GetNitroUpgradeLevel() {
		return NitroUpgradeLevel;
	}
	public int GetCarColor() {
		return Colour ;
	}
	public int GetCarID() {
		return CarID ;
	}
	public string GetPlayerName() {
		return PlayerName ;
	}
	public string GetCarName() {
		return CarName ;
	}
	public string GetDialogue() {
		return Dialogue ;
	}
	public string GetDefeatDialogue() {
		return DefeatScreenDialogue ;
	}
	public int GetCPI() {
		return CPI_Level ;
	}
	public int GetRewardAmount() {
		return RewardAmount ;
	}
	public int GetDistanceType() {
		return DistanceType ;
	}
	/// <summary>
	/// Resets only the upgrade levels, Decal and Colour. Every switch branch assigns CarID, the
	/// names, the dialogues, CPI_Level, RewardAmount and DistanceType itself, so nothing carries
	/// over between loads. The default branch sets no upgrade levels, so they stay at these zeros.
	/// </summary>
	private void SetDefaultValues() {
		EngineUpgradeLevel = 0 ;
		TurboUpgradeLevel = 0 ;
		Int_Ex_UpgradeLevel = 0 ;
		TyreUpgradeLevel = 0 ;
		BodyUpgradeLevel = 0 ;
		NitroUpgradeLevel = 0 ;
		Decal = 0 ;
		Colour = 0 ;
	}
	/// <summary>
	/// Indices 0 to 8 select a fixed line. Any other value, negative ones included, falls through
	/// to the final else, whose text differs from index 3 only in its last clause.
	/// </summary>
	public string GetTeasingDialogues(int RandIndex_) {
		if(RandIndex_==0)
			return "You gotta get some upgrades on \nthat ride before you come challenge \nmy gangsta again. Yo." ;
		else if(RandIndex_==1)
			return "You're really serious about racing. \nAren't you? A pity you're \nnot as serious about your car." ;
		else if(RandIndex_==2)
			return "Come on, boy, move it! \nYou're almost at the finish line!" ;
		else if(RandIndex_==3)
			return "You better step off. \nYou can't expect to face me if you can't \neven come close enough to my car!" ;
		else if(RandIndex_==4)
			return "Your luck has ran out! Better you step off! Yo." ;
		else if(RandIndex_==5)
			return "Ain't no greenhorn gonna take down \nmy  gangsta crew. Chica. " ;
		else if(RandIndex_==6)
			return "I've seen you around and I am \nnot impressed at all. Watch and \nlearn from my crew!" ;
		else if(RandIndex_==7)
			return "Well well, you have a long way to \ngo to beat me, newbie! \nBuy some upgrades!" ;
		else if(RandIndex_==8)
			return "Take a good look at that face. \n'cos all you gonna see only back!" ;
		else
			return "You better step off. \nYou can't expect to face me if you can't \neven put my crew down!" ;
	}
	/// <summary>
	/// Uses the same index scheme as GetTeasingDialogues. Index 7 and the fallback return the same
	/// title, so an out-of-range index reads like index 7.
	/// </summary>
	public string GetTeasingTitle(int RandIndex_) {
		if(RandIndex_==0)
			return "Aw. Poor You! " ;
		else if(RandIndex_==1)
			return "Go Home, Dude!" ;
		else if(RandIndex_==2)
			return "Not even close enough!" ;
		else if(RandIndex_==3)
			return "Winning is in our blood!" ;
		else if(RandIndex_==4)
			return "Too Slow, Yo!" ;
		else if(RandIndex_==5)
			return "Don’t Underestimate!" ;
		else if(RandIndex_==6)
			return "I'm your boss!" ;
		else if(RandIndex_==7)
			return "Impossible!" ;
		else if(RandIndex_==8)
			return "Run watcha brung! " ;
		else
			return "Impossible!" ;
	}
	/// <summary>
	/// Public, so it can be called again after Awake to switch to a different opponent. Calling
	/// SetDefaultValues first keeps upgrade levels from an earlier profile from leaking into the
	/// default branch.
	/// </summary>
	public void SetRespectiveGangValues(int GangID_) {
		SetDefaultValues() ;
		// In cases 1 to 9, CarID is always GangID_ minus 1. For example, GangID_ 4 gives CarID 3.
		switch(GangID_) {
		case 1 :
			CarID = 0 ;
			PlayerName = "Robert" ;
			CarName = "The Beast" ;
			Dialogue = "Robert is a legend and a hall-of-famer." +
				"Beating him is near impossible. Bring your A-game dude.";
			DefeatScreenDialogue = "You smoked Robert. Huh! \nMaybe he should continue washing \nmy cars.'cos he outta my crew. " ;			
			// CPI_Level repeats 231, 255, 300 every three cases. For example, case 4 repeats case
			// 1's 231. RewardAmount rises with every case, from 18000 here to 100000 in case 9.
			CPI_Level = 231 ;
			RewardAmount = 18000 ;
			DistanceType = 1 ;
			EngineUpgradeLevel = 4 ;
			TurboUpgradeLevel = 4 ;
			Int_Ex_UpgradeLevel = 4 ;
			TyreUpgradeLevel = 5 ;
			BodyUpgradeLevel = 5 ;
			NitroUpgradeLevel  = 5 ;
			Colour = 3 ;

			break ;
		case 2 :
			CarID = 1 ;
			PlayerName = "Sophia" ;
			CarName = "Dark Wolf" ;
			Dialogue = "Ready to lose to a girl? She prefers stick over automatic and is known for distracting her \n" +
				"competitors behind the starting lights." ;
			// This defeat text matches case 3's Dialogue word for word, apart from the line
			// breaks. Case 5's defeat text matches case 6's Dialogue in the same way, and case 8's
			// matches case 9's.
			DefeatScreenDialogue = "How the hell are you up against me, \nchamp? Your luck is about to \nrun out right now. Yo." ;	
			CPI_Level = 255 ;
			RewardAmount = 23000 ;
			DistanceType = 1 ;
			EngineUpgradeLevel = 5 ;
				TurboUpgradeLevel = 5;
					Int_Ex_UpgradeLevel = 4 ;
			TyreUpgradeLevel = 3;
				BodyUpgradeLevel = 4;
					NitroUpgradeLevel = 5 ;
			Colour = 1;

			break ;
		case 3 :
			CarID = 2 ;
			PlayerName = "George" ;
			CarName = "Tiger GT" ;
			Dialogue = "How the hell are you up against me, champ? Your luck is about to run out right now. Yo.";
			DefeatScreenDialogue = "Awright. You've done good, but not \ngood enough to beat me. But respect \nwhere it's due. Are you ready \nto step it up?" ;	
			CPI_Level = 300 ;
			RewardAmount = 36000 ;
			// Case 3 is the first to use DistanceType 2. After it, only case 4 goes back to 1.
			DistanceType = 2 ;
			EngineUpgradeLevel = 5 ;
				TurboUpgradeLevel = 5;
					Int_Ex_UpgradeLevel = 4 ;
			TyreUpgradeLevel = 5;
				BodyUpgradeLevel = 5;
					NitroUpgradeLevel = 5 ;
			Colour = 4;
			
			break ;	
		case 4 :
			CarID = 3 ;
			PlayerName = "Isabella" ;
			CarName = "The Beast" ;
			Dialogue = "Her name's Isabella. She's the real deal, hardwired to handle just about any car out there. \n" +
				"Victory is in her blood.";
			DefeatScreenDialogue = "You smoked Isabella. Huh! Maybe she \nbetter stick to rhymes. \n'cos she outta my gang." ;	
			CPI_Level = 231 ;
			RewardAmount = 41000 ;
			DistanceType = 1 ;
			EngineUpgradeLevel = 4 ;
				TurboUpgradeLevel = 4;
					Int_Ex_UpgradeLevel = 5;
			TyreUpgradeLevel = 5;
				BodyUpgradeLevel = 5;
					NitroUpgradeLevel = 5 ;
			Colour = 6;

			break ;
		case 5 :
			CarID = 4 ;
			PlayerName = "Victor" ;
			CarName = "Dark Wolf" ;
			Dialogue = "So you want to challenge Victor, the great Victor Lewis? Lets's see what you got!" ;
			DefeatScreenDialogue = "Easy there. Champ. You make my gansta \nlook bad in my city. Come on dude, \nI will show you who's boss!" ;		
			CPI_Level = 255 ;
			RewardAmount = 48000 ;
			DistanceType = 2 ;
			EngineUpgradeLevel = 5 ;
				TurboUpgradeLevel = 5;
					Int_Ex_UpgradeLevel = 4 ;
			TyreUpgradeLevel = 5;
				BodyUpgradeLevel = 4;
					NitroUpgradeLevel = 4 ;
			Colour = 5;

			break ;
		case 6 :
			CarID = 5 ;
			PlayerName = "Albert" ;
			CarName = "Tiger GT" ;
			Dialogue = "Easy there. Champ. You make my gansta look bad in my city. Come on dude, I will show \n" +
				"you who's boss!" ;
			DefeatScreenDialogue = "I'm actually surprised you've got this \nfar, punk. But I think this might be \nyour limit.You can't put my crew down." ;	
			CPI_Level = 300 ;
			RewardAmount = 64000 ;
			DistanceType = 2 ;
			EngineUpgradeLevel = 5 ;
				TurboUpgradeLevel = 5 ;
					Int_Ex_UpgradeLevel = 4 ;
			TyreUpgradeLevel = 5 ;
				BodyUpgradeLevel = 5;
					NitroUpgradeLevel = 4 ;
			Colour = 4 ;

			break ;	
		case 7 :
			CarID = 6 ;
			PlayerName = "Jennifer" ;
			CarName = "The Beast" ;
			Dialogue = "Meet Jennifer, the queen of street race. And her engine plays a mean tune. I hope you \n" +
				"like breathing exhaust!";
			DefeatScreenDialogue = "Let me admit that you're doing pretty well! \nBut nothing last for long, Champ. \nGet ready for big race!" ;	
			CPI_Level = 231 ;
			RewardAmount = 69000 ;
			DistanceType = 2 ;
			EngineUpgradeLevel = 5 ;
				TurboUpgradeLevel = 5;
					Int_Ex_UpgradeLevel = 4 ;
			TyreUpgradeLevel = 5;
				BodyUpgradeLevel = 5;
					NitroUpgradeLevel = 3 ;
			Colour = 6;

			break ;
		case 8 :
			CarID = 7 ;
			PlayerName = "Tony" ;
			CarName = "Dark Wolf" ;
			Dialogue = "Tony is like my bouncer. Anyone wants to compete me, they gotta get past him first. And I don’t \n" +
				"see your name on my list." ;
			DefeatScreenDialogue = "So we come to One Last Race, to determine \nthe future of us both. I will relish \nthis victory!" ;		
			CPI_Level = 255 ;
			RewardAmount = 75000 ;
			DistanceType = 2 ;
			EngineUpgradeLevel = 5 ;
				TurboUpgradeLevel = 5;
					Int_Ex_UpgradeLevel = 5 ;
			TyreUpgradeLevel = 5;
				BodyUpgradeLevel = 5;
					NitroUpgradeLevel = 5 ;
			Colour = 1;

			break ;
		case 9 :
			CarID = 8 ;
			PlayerName = "Frank" ;
			CarName = "Tiger GT" ;
			Dialogue = "So we come to One Last Race, to determine the future of us both. I will relish this victory!" ;
			// Case 9 is the only numbered case with an empty defeat text, while every other case
			// supplies one.
			DefeatScreenDialogue = string.Empty ;

			CPI_Level = 300 ;
			RewardAmount = 100000 ;
			DistanceType = 2 ;
			EngineUpgradeLevel = 5 ;
				TurboUpgradeLevel = 5;
					Int_Ex_UpgradeLevel = 5 ;
			TyreUpgradeLevel = 5;
				BodyUpgradeLevel = 5;
					NitroUpgradeLevel = 5 ;
			Colour = 5 ;

			break ;	
		// Reached for 0, negative IDs and IDs above 9. The -100 CPI and reward values, the "**"
		// strings and the zero upgrade levels set this entry apart from the numbered cases, all of
		// which hold positive values.
		default :
			CarID = 3 ;
			PlayerName = "**" ;
			CarName = string.Empty ;
			Dialogue = "**" ;		
			DefeatScreenDialogue = "**" ;			
			CPI_Level = -100 ;
			RewardAmount = -100 ;
			DistanceType = 1 ;
			Colour = 2;
			break ;

		}
	}
}
