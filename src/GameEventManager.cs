/*
 * Acts as a static message hub that lets gameplay, menu, result and store code signal each other
 * without holding references to one another. Nearly every event has a matching static Send method
 * that raises it only when at least one handler is attached. Publishers call the Send method with
 * a payload, and subscribers attach with += to the static event of the same name. Because
 * everything is static, no instance of the component is needed, and each event has one list of
 * handlers for the whole program. Handlers run synchronously inside the Send call, in the order
 * they were added.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but keeps no per-instance state, since every event and method here is
/// static.
/// </summary>
public class GameEventManager : MonoBehaviour 
{
	/// <summary>
	/// Delegate types are named after their parameter lists only. What each argument means comes
	/// from the Send method that raises the event using that type.
	/// </summary>
	public delegate void Alert();
	public delegate void IntInt(int i, int ii);
	public delegate void IntDelegate(int i);
	public delegate void FloatDelegate(float f);
	public delegate void StringDelegate(string s);
	/// <summary>
	/// Used by controllerInputs with the argument order (id, vertical, horizontal).
	/// </summary>
	public delegate void IntFloatFloat(int i, float f, float ff);
	public delegate void V3Delegate(Vector3 v);
	public delegate void CompTypeDelegate(CompetitionType type);
	public delegate void TextureDelegate(Texture t);
	/// <summary>
	/// Used by inputData with the argument order (horizontal, vertical, nitro). The two axes come
	/// in the opposite order to controllerInputs, so a handler reused across both must not assume
	/// the same order.
	/// </summary>
	public delegate void FloatFloatBool(float f, float ff, bool b);
	public delegate void PriceTypeDelegate(PriceType type);
	public delegate void BoolDelegate(bool b);
	public delegate void BoolTransform(bool b, Transform t);
	
	/// <summary>
	/// A static event keeps every subscribed delegate, and the object behind it, reachable until it
	/// is removed with -=. A component that subscribes must unsubscribe, or its handler keeps being
	/// called after the component is destroyed.
	/// </summary>
	public static event IntFloatFloat controllerInputs;
	public static void SendControllerInputs(int id, float vertical, float horizontal) 
	{
		// An event with no handlers is null, and invoking null throws NullReferenceException. This
		// check turns a Send with no listeners into a no-op, so a signal sent before anyone
		// subscribes is dropped, not queued.
		if (controllerInputs != null) 
		{
			// Each attached handler is called in turn. If one throws, the handlers after it are
			// skipped and the exception reaches whoever called SendControllerInputs.
			controllerInputs(id, vertical, horizontal);
		}
	}
	
	public static event IntInt playerPlace;
	/// <summary>
	/// Both ints are forwarded unchanged with no range check. A placeCount of 0, or a currentPlace
	/// above placeCount, reaches handlers exactly as given.
	/// </summary>
	public static void SendPlayerPlace(int currentPlace, int placeCount) 
	{
		if (playerPlace != null) 
		{
			playerPlace(currentPlace, placeCount);
		}
	}
	
	public static event IntDelegate nearestBotId;
	public static void SendNearestBotId(int id) 
	{
		if (nearestBotId != null) 
		{
			nearestBotId(id);
		}
	}
	
	/// <summary>
	/// Shares the IntInt type with playerPlace, so a handler meant for one can be attached to the
	/// other without any compile error. Check the event name when subscribing.
	/// </summary>
	public static event IntInt bikerAnimation;
	public static void SendBikerAnimation(int bikerId, int animationId) 
	{
		if (bikerAnimation != null) 
		{
			bikerAnimation(bikerId, animationId);
		}
	}
	
	public static event FloatDelegate playerBikeSpeed;
	/// <summary>
	/// The float is passed through without clamping or unit conversion. Any scaling has to happen
	/// in the publisher or in the handler.
	/// </summary>
	public static void SendPlayerBikeSpeed(float speed) 
	{
		if (playerBikeSpeed != null) 
		{
			playerBikeSpeed(speed);
		}
	}
	
	public static event FloatDelegate playerBikeTacho;
	public static void SendPlayerBikeTacho(float value) 
	{
		if (playerBikeTacho != null) 
		{
			playerBikeTacho(value);
		}
	}
	
	/// <summary>
	/// No Send method accompanies this event. Code outside this class can only add or remove
	/// handlers, because C# lets only the declaring class raise an event.
	/// </summary>
	public static event BoolTransform punch;
	
	public static event FloatFloatBool inputData;
	public static void SendInputData(float horizontal, float vertical, bool nitro) 
	{
		if (inputData != null) 
		{
			inputData(horizontal, vertical, nitro);
		}
	}
	
	/// <summary>
	/// Alert events carry no payload. A handler learns only that the signal fired and must look up
	/// any state it needs elsewhere.
	/// </summary>
	public static event Alert startCars;
	public static void SendStartCars() 
	{
		if (startCars != null) 
		{
			startCars();
		}
	}
	
	public static event Alert finishRestartBut;
	/// <summary>
	/// The finish and lose windows each get separate restart and next events. A listener that
	/// reacts the same way to both windows has to subscribe to each event.
	/// </summary>
	public static void SendFinishRestartButClick() 
	{
		if (finishRestartBut != null) 
		{
			finishRestartBut();
		}
	}

	public static event Alert finishNextBut;
	public static void SendFinishNextButClick() 
	{
		if (finishNextBut != null) 
		{
			finishNextBut();
		}
	}
	public static event Alert loseRestartBut;
	public static void SendLoseRestartButClick() 
	{
		if (loseRestartBut != null) 
		{
			loseRestartBut();
		}
	}
	
	public static event Alert loseNextBut;
	public static void SendLoseNextButClick() 
	{
		if (loseNextBut != null) 
		{
			loseNextBut();
		}
	}
	
	public static event Alert showFinishWindow;
	public static void SendShowFinish() 
	{
		if (showFinishWindow != null) 
		{
			showFinishWindow();
		}
	}
	public static event Alert showLoseWindow;
	public static void SendShowLose() 
	{
		if (showLoseWindow != null) 
		{
			showLoseWindow();
		}
	}
	
	public static event Alert startGame;
	public static void SendStartGame() 
	{
		if (startGame != null) 
		{
			startGame();
		}
	}
	
	public static event Alert raceSelectBut;
	public static void SendRaceSelectButClick() 
	{
		if (raceSelectBut != null) 
		{
			raceSelectBut();
		}
	}

	public static event Alert duelSelectBut;
	public static void SendDuelSelectButClick() 
	{
		if (duelSelectBut != null) 
		{
			duelSelectBut();
		}
	}
	
	public static event Alert timeAttackSelectBut;
	public static void SendTimeAttackSelectButClick() 
	{
		if (timeAttackSelectBut != null) 
		{
			timeAttackSelectBut();
		}
	}
	
	public static event Alert randomSelectBut;
	public static void SendRandomSelectButClick() 
	{
		if (randomSelectBut != null) 
		{
			randomSelectBut();
		}
	}
	
	public static event Alert showFSBanner;
	public static void SendShowFSBanner() 
	{
		if (showFSBanner != null) 
		{
			showFSBanner();
		}
	}
	
	public static event Alert buyCat;
	public static void SendBuyCat() 
	{
		if (buyCat != null) 
		{
			buyCat();
		}
	}
	
	public static event Alert cancelCat;
	public static void SendCancelCat() 
	{
		if (cancelCat != null) 
		{
			cancelCat();
		}
	}
	
	public static event Alert showCat;
	public static void SendShowCat() 
	{
		if (showCat != null) 
		{
			showCat();
		}
	}

	public static event Alert showNoadsWindow;
	public static void SendShowNoadsWindow() 
	{
		if (showNoadsWindow != null) 
		{
			showNoadsWindow();
		}
	}
	
	public static event Alert inactivateRaceTypeSubs;
	public static void SendInactivateRaceTypeSubs() 
	{
		if (inactivateRaceTypeSubs != null) 
		{
			inactivateRaceTypeSubs();
		}
	}
	
	/// <summary>
	/// Vector3 is a struct, so each handler receives its own copy. Changing it inside one handler
	/// affects neither the sender nor the other handlers.
	/// </summary>
	public static event V3Delegate pinPos;
	public static void SendPinPos(Vector3 pos) 
	{
		if (pinPos != null) 
		{
			pinPos(pos);
		}
	}
	
	public static event Alert activateStartBut;
	/// <summary>
	/// Activate and deactivate are separate signals, and this class tracks no on/off state. Sending
	/// the same one twice raises it twice, and handlers must cope with repeats.
	/// </summary>
	public static void SendActivateStartBut() 
	{
		if (activateStartBut != null) 
		{
			activateStartBut();
		}
	}
	
	public static event Alert deactivateStartBut;
	public static void SendDeactivateStartBut() 
	{
		if (deactivateStartBut != null) 
		{
			deactivateStartBut();
		}
	}
	
	#region GameGUI
	/// <summary>
	/// Distinct from enemyDefeatResult further down, which carries an int. Subscribing to one does
	/// not deliver the other.
	/// </summary>
	public static event Alert enemyDefeated;
	public static void SendEnemyDefeated() 
	{
		if (enemyDefeated != null) 
		{
			enemyDefeated();
		}
	}
	
	public static event Alert pauseButClick;
	/// <summary>
	/// This only reports the click. The resulting paused state travels separately through
	/// pauseStatus.
	/// </summary>
	public static void SendPauseButClick() 
	{
		if (pauseButClick != null) 
		{
			pauseButClick();
		}
	}
	#endregion
	
	#region MenuGUI
	public static event Alert leftButClick;
	public static void SendLeftButClick() 
	{
		if (leftButClick != null) 
		{
			leftButClick();
		}
	}
	
	public static event Alert rightButClick;
	public static void SendRightButClick() 
	{
		if (rightButClick != null) 
		{
			rightButClick();
		}
	}
	#endregion
	
	public static event Alert notEnoughMoney;
	public static void SendNotEnoughMoney() 
	{
		if (notEnoughMoney != null) 
		{
			notEnoughMoney();
		}
	}
	
	public static event Alert buyButClick;
	public static void SendBuyButClick() 
	{
		if (buyButClick != null) 
		{
			buyButClick();
		}
	}
	
	/* Values for GUI elements */
	public static event IntDelegate raceValue;
	/// <summary>
	/// Each result value is forwarded as a plain int. Formatting for display is left to the
	/// handler.
	/// </summary>
	public static void SendRaceValue(int value) 
	{
		if (raceValue != null) 
		{
			raceValue(value);
		}
	}
	
	public static event IntDelegate duelValue;
	public static void SendDuelValue(int value) 
	{
		if (duelValue != null) 
		{
			duelValue(value);
		}
	}
	
	public static event IntDelegate timeValue;
	public static void SendTimeValue(int value) 
	{
		if (timeValue != null) 
		{
			timeValue(value);
		}
	}
	
	public static event IntDelegate randomValue;
	public static void SendRandomValue(int value) 
	{
		if (randomValue != null) 
		{
			randomValue(value);
		}
	}
	
	public static event IntDelegate cashValue;
	public static void SendCashValue(int value) 
	{
		if (cashValue != null) 
		{
			cashValue(value);
		}
	}
	
	public static event IntDelegate respectValue;
	public static void SendRespectValue(int value) 
	{
		if (respectValue != null) 
		{
			respectValue(value);
		}
	}
	
	public static event CompTypeDelegate competitionType;
	public static void SendCompetitionType(CompetitionType type) 
	{
		if (competitionType != null) 
		{
			competitionType(type);
		}
	}
	
	public static event IntDelegate finishResult;
	public static void SendFinishResult(int value) 
	{
		if (finishResult != null) 
		{
			finishResult(value);
		}
	}
	
	public static event StringDelegate victoryResult;
	/// <summary>
	/// The string is forwarded as is, so a null or empty value reaches handlers unchanged. Handlers
	/// that print it should allow for that.
	/// </summary>
	public static void SendVictoryResult(string value) 
	{
		if (victoryResult != null) 
		{
			victoryResult(value);
		}
	}
	
	public static event IntDelegate victoryRespectAward;
	public static void SendVictoryRespectAward(int value) 
	{
		if (victoryRespectAward != null) 
		{
			victoryRespectAward(value);
		}
	}
	
	public static event IntDelegate placeResult;
	/// <summary>
	/// Result values and their cash awards are separate events. A handler that shows both receives
	/// them in whatever order the publisher calls the two Send methods.
	/// </summary>
	public static void SendPlaceResult(int value) 
	{
		if (placeResult != null) 
		{
			placeResult(value);
		}
	}
	
	public static event IntDelegate placeCashAward;
	public static void SendPlaceCashAward(int value) 
	{
		if (placeCashAward != null) 
		{
			placeCashAward(value);
		}
	}
	
	public static event IntDelegate healthResult;
	public static void SendHealthResult(int value) 
	{
		if (healthResult != null) 
		{
			healthResult(value);
		}
	}
	
	public static event IntDelegate healthCashAward;
	public static void SendHealthCashAward(int value) 
	{
		if (healthCashAward != null) 
		{
			healthCashAward(value);
		}
	}
	
	
	public static event IntDelegate enemyDefeatResult;
	public static void SendEnemyDefeatResult(int value) 
	{
		if (enemyDefeatResult != null) 
		{
			enemyDefeatResult(value);
		}
	}
	
	public static event IntDelegate enemyDefeatCashAward;
	public static void SendEnemyDefeatCashAward(int value) 
	{
		if (enemyDefeatCashAward != null) 
		{
			enemyDefeatCashAward(value);
		}
	}
	
	public static event IntDelegate totalCashAward;
	/// <summary>
	/// This class never sums the individual awards. The publisher supplies the total it computed,
	/// so a total that disagrees with the parts is passed on as it is.
	/// </summary>
	public static void SendTotalCashAward(int value) 
	{
		if (totalCashAward != null) 
		{
			totalCashAward(value);
		}
	}
	
	public static event IntDelegate totalRespectAward;
	public static void SendTotalRespectAward(int value) 
	{
		if (totalRespectAward != null) 
		{
			totalRespectAward(value);
		}
	}
	
	public static event IntDelegate timeResult;
	public static void SendTimeResult(int value) 
	{
		if (timeResult != null) 
		{
			timeResult(value);
		}
	}
	
	public static event BoolDelegate pauseStatus;
	/// <summary>
	/// Unlike the Alert-based pause button events, this carries the state itself, so a handler can
	/// set its view directly rather than toggling.
	/// </summary>
	public static void SendPauseStatus(bool status) 
	{
		if (pauseStatus != null) 
		{
			pauseStatus(status);
		}
	}
	
	public static event StringDelegate bikeName;
	public static void SendBikeName(string value) 
	{
		if (bikeName != null) 
		{
			bikeName(value);
		}
	}
	
	public static event TextureDelegate bikeTexture;
	/// <summary>
	/// Texture is a reference type, so all handlers receive the same object. A change one handler
	/// makes to it is seen by the others and by the sender.
	/// </summary>
	public static void SendBikeTexture(Texture value) 
	{
		if (bikeTexture != null) 
		{
			bikeTexture(value);
		}
	}
	
	/* Options values */
	public static event IntDelegate currentSpeedValue;
	/// <summary>
	/// Current, upgrade and diff values are sent as three independent events. The difference is not
	/// computed here, so a publisher that changes current or upgrade must also send the matching
	/// diff to keep the display consistent.
	/// </summary>
	public static void SendCurrentSpeedValue(int value) 
	{
		if (currentSpeedValue != null) 
		{
			currentSpeedValue(value);
		}
	}
	
	public static event IntDelegate upgradeSpeedValue;
	public static void SendUpgradeSpeedValue(int value) 
	{
		if (upgradeSpeedValue != null) 
		{
			upgradeSpeedValue(value);
		}
	}
	
	public static event IntDelegate diffSpeedValue;
	/// <summary>
	/// Like every value here, the diff is forwarded without a sign check, so a negative int reaches
	/// handlers unchanged.
	/// </summary>
	public static void SendDiffSpeedValue(int value) 
	{
		if (diffSpeedValue != null) 
		{
			diffSpeedValue(value);
		}
	}
	
	public static event IntDelegate currentAccelerationValue;
	public static void SendCurrentAccelerationValue(int value) 
	{
		if (currentAccelerationValue != null) 
		{
			currentAccelerationValue(value);
		}
	}
	
	public static event IntDelegate upgradeAccelerationValue;
	public static void SendUpgradeAccelerationValue(int value) 
	{
		if (upgradeAccelerationValue != null) 
		{
			upgradeAccelerationValue(value);
		}
	}
	
	public static event IntDelegate diffAccelerationValue;
	public static void SendDiffAccelerationValue(int value) 
	{
		if (diffAccelerationValue != null) 
		{
			diffAccelerationValue(value);
		}
	}

	public static event IntDelegate currentHandlingValue;
	public static void SendCurrentHandlingValue(int value) 
	{
		if (currentHandlingValue != null) 
		{
			currentHandlingValue(value);
		}
	}
	
	public static event IntDelegate upgradeHandlingValue;
	public static void SendUpgradeHandlingValue(int value) 
	{
		if (upgradeHandlingValue != null) 
		{
			upgradeHandlingValue(value);
		}
	}
	
	public static event IntDelegate diffHandlingValue;
	public static void SendDiffHandlingValue(int value) 
	{
		if (diffHandlingValue != null) 
		{
			diffHandlingValue(value);
		}
	}
	
	/* Store */
	public static event FloatDelegate priceValue;
	/// <summary>
	/// A numeric price goes out as a float here, while priceInappValue below carries a ready-made
	/// string. A price display may need both subscriptions.
	/// </summary>
	public static void SendPriceValue(float value) 
	{
		if (priceValue != null) 
		{
			priceValue(value);
		}
	}
	
	public static event StringDelegate priceInappValue;
	public static void SendPriceInappValue(string s) 
	{
		if (priceInappValue != null) 
		{
			priceInappValue(s);
		}
	}
	
	public static event PriceTypeDelegate priceType;
	/// <summary>
	/// Sent separately from the price amount. A handler that formats the amount according to
	/// PriceType depends on the publisher's call order to have both before it renders.
	/// </summary>
	public static void SendPriceType(PriceType value) 
	{
		if (priceType != null) 
		{
			priceType(value);
		}
	}
	
	public static event StringDelegate buyButText;
	public static void SendBuyButText(string value) 
	{
		if (buyButText != null) 
		{
			buyButText(value);
		}
	}
	
	public static event Alert shopBackButClick;
	public static void SendShopBackButClick() 
	{
		if (shopBackButClick != null) 
		{
			shopBackButClick();
		}
	}
	
	public static event Alert menuShopButClick;
	public static void SendMenuShopButClick() 
	{
		if (menuShopButClick != null) 
		{
			menuShopButClick();
		}
	}
	
	public static event Alert menuStartButClick;
	/// <summary>
	/// Store and menu buttons follow the same pattern as every other Alert event. A click with no
	/// subscribers is silently dropped by the null check.
	/// </summary>
	public static void SendMenuStartButClick() 
	{
		if (menuStartButClick != null) 
		{
			menuStartButClick();
		}
	}
	
	public static event Alert pauseResumeButClick;
	public static void SendPauseResumeButClick() 
	{
		if (pauseResumeButClick != null) 
		{
			pauseResumeButClick();
		}
	}
	
	public static event Alert pauseMenuButClick;
	public static void SendPauseMenuButClick() 
	{
		if (pauseMenuButClick != null) 
		{
			pauseMenuButClick();
		}
	}
	
	public static event Alert pauseRestartButClick;
	public static void SendPauseRestartButClick() 
	{
		if (pauseRestartButClick != null) 
		{
			pauseRestartButClick();
		}
	}
	
	public static event Alert resetCounter;
	/// <summary>
	/// Carries no value. Each subscriber decides for itself what to reset when it receives this
	/// signal.
	/// </summary>
	public static void SendResetCounter() 
	{
		if (resetCounter != null) 
		{
			resetCounter();
		}
	}
}
