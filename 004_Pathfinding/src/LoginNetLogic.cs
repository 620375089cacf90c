using UnityEngine;
using System.Collections.Generic;
using netData;
#if UNITY_IPHONE || UNITY_ANDROID || UNITY_EDITOR || MTT
/// <summary>
/// 登录网络逻辑
/// </summary>
public class LoginNetLogic : BaseNetLogic
{
	public LoginNetLogic()
	{
	}

	protected override void OnLoad()
	{
		NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbBindAcc", OnBindAccountResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbBindPspAcc", OnBindPspAccResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbQuickReg", OnQickRegisterResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbQueue", OnLoginQueueResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbKick", OnKickOutResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbReLogin", OnReLoginResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbCreateChar", OnCreateCharResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbName", OnRandomCharName);
		NetMessageDispatcher.Instance.RegisterMsgHandler<CharInitData>("cbEnterGame", OnEnterGame);
		NetMessageDispatcher.Instance.RegisterMsgHandler<CharInitData>("cbCreate", OnInitCharResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<BattleData>("cbFBattle", OnFirstBattleResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbSelect", OnSelectHeroResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbUserId", OnUserIdResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<IntData>("cbPspAsyncLogin", OnAsyncPspLoginResp);
		NetMessageDispatcher.Instance.RegisterMsgHandler<StringData>("cbPspAsyncOther", OnAsyncPspOtherResp);

		// 添加消息映射
		NetMessageDispatcher.Instance.AddNetMsgMap("pspLogin", "cbCreateChar");
		NetMessageDispatcher.Instance.AddNetMsgMap("pspLogin", "cbFBattle");
		NetMessageDispatcher.Instance.AddNetMsgMap("pspLogin", "cbEnterGame");
		NetMessageDispatcher.Instance.AddNetMsgMap("pspLogin", "cbReLogin");
		NetMessageDispatcher.Instance.AddNetMsgMap("pspLogin", "cbQueue");
		NetMessageDispatcher.Instance.AddNetMsgMap("createCharacter", "cbCreate");
		NetMessageDispatcher.Instance.AddNetMsgMap("randName", "cbName");
		NetMessageDispatcher.Instance.AddNetMsgMap("selectHero", "cbSelect");
		NetMessageDispatcher.Instance.AddNetMsgMap("pspAsyncLogin", "cbPspAsyncLogin");
		NetMessageDispatcher.Instance.AddNetMsgMap("pspAsyncLogin", "cbPspAsyncOther");

		// 在平台帐户下绑定一个账号
		NetMessageDispatcher.Instance.AddNetMsgMap("bindPspAcc", "cbBindPspAcc");
	}

	/// <summary>
	/// 发送绑定账户请求
	/// </summary>
	/// <param name="account"></param>
	/// <param name="password"></param>
	public void ReqBindAccount(string account, string password)
	{
		Debuger.Log("ReqBindAccount: userName@" + account + " key@" + GamePlayer.ClientUniqueUserId);
		BindData bindData = new BindData();
		bindData.key = GamePlayer.ClientUniqueUserId;
		LoginParamsData lgpaData = new LoginParamsData();
		lgpaData.userName = account;
		lgpaData.password = password;
		lgpaData.psp = CommonDefine.Psp;
		lgpaData.version = CommonDefine.ProtoVersion;
		bindData.@params = lgpaData;

		NetworkManager.Instance.Send("bindAcc", bindData);
	}
	/// <summary>
	/// 平台帐户下绑定帐户
	/// </summary>
	/// <param name="account"></param>
	/// <param name="palyerId"></param>
	public void ReqBindPlatformAccount(string account, string palyerId)
	{
		Debuger.Log("ReqBindPlatformAccount: uniqueKey@" + GamePlayer.ClientUniqueUserId + " pspAccount@" + account + " palyerId@" + palyerId);
		BindData bindData = new BindData();
		bindData.key = GamePlayer.ClientUniqueUserId;
		bindData.gid = palyerId;
		LoginParamsData lgpaData = new LoginParamsData();
		lgpaData.userName = account;
		lgpaData.psp = CommonDefine.Psp;
		lgpaData.version = CommonDefine.ProtoVersion;
		bindData.@params = lgpaData;

		NetworkManager.Instance.Send("bindAcc", bindData);
	}
	/// <summary>
	/// 根据平台，尝试绑定指定存在的帐户
	/// </summary>
	/// <param name="pspType"></param>
	/// <param name="userId"></param>
	/// <param name="token"></param>
	public void ReqBindAccountByPspType(LOGIN_TYPE pspType, string userId, string token)
	{
		Debuger.Log("ReqBindAccountByPspType: uniqueKey@" + GamePlayer.ClientUniqueUserId + " pspAccount@" + userId + " pspType@" + pspType);
		CommonDefine.CurBindingPspType = pspType;
		BindData bindData = new BindData();
		bindData.key = GamePlayer.ClientUniqueUserId;
		LoginParamsData lgpaData = new LoginParamsData();
		lgpaData.userName = userId;
		lgpaData.token = token;
		lgpaData.pspType = (int)pspType;
		lgpaData.psp = CommonDefine.Psp;
		lgpaData.version = CommonDefine.ProtoVersion;
		bindData.@params = lgpaData;

		NetworkManager.Instance.Send("bindPspAcc", bindData);
	}

	/// <summary>
	/// 发送登录请求
	/// </summary>
	public void ReqLoginServer()
	{
		ReqLoginServer(false);
	}

	/// <summary>
	/// 发送再次登录请求
	/// </summary>
	public void ReqReLoginServer()
	{
		ReqLoginServer(true);
	}

	/// <summary>
	/// 发送登录请求
	/// </summary>
	private void ReqLoginServer(bool isRelogin)
	{
		int relogin = isRelogin ? 1 : 0;
		if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.BASE)
		{
			ReqLoginByQuaberexAccount(relogin);
		}
		else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.SyncLoginCer)
		{
			ReqLoginBySyncCerAccount(relogin);
		}
		else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer || CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
		{
			ReqLoginByComplexSyncCerAccount(relogin);
		}
		else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
		{
			ReqLoginByAsyncCerAccount(relogin);
		}
		else
		{
			GUIManager.Instance.ShowPopView("Environment Error!");
		}
	}

	/// <summary>
	/// 使用自有账户服务器登录
	/// </summary>
	private void ReqLoginByQuaberexAccount(int relogin)
	{
		LoginParamsData lgpaData = new LoginParamsData();

		if (!string.IsNullOrEmpty(GamePlayer.ClientUniqueUserId))
		{
			//游客登录
			Debuger.Log("LoginQuaberexAccount: login to server by guest@ " + GamePlayer.ClientUniqueUserId);
			lgpaData.userName = GamePlayer.ClientUniqueUserId;
		}
		else
		{
			Debuger.Log("LoginQuaberexAccount: login to server@ " + GamePlayer.QutangAccount);
			lgpaData.userName = GamePlayer.QutangAccount;
			lgpaData.password = GamePlayer.QutangAccountPwd;
		}

		lgpaData.reLogin = relogin;
		lgpaData.psp = CommonDefine.Psp;
		lgpaData.version = CommonDefine.ProtoVersion;

		NetworkManager.Instance.Send("pspLogin", lgpaData);
	}

	/// <summary>
	/// 同步登录验证 
	/// </summary>
	/// <param name="relogin"></param>
	private void ReqLoginBySyncCerAccount(int relogin)
	{
		if (string.IsNullOrEmpty(GamePlayer.Token))
		{
			GUIManager.Instance.ShowPopView("PleaseLogin");
			return;
		}

		LoginParamsData lgpaData = new LoginParamsData();
		lgpaData.userName = GamePlayer.UserId;
		lgpaData.session = GamePlayer.Session;
		lgpaData.token = GamePlayer.Token;
		lgpaData.psp = CommonDefine.Psp;
		lgpaData.deviceId = CommonDefine.DeviceId;
		lgpaData.version = CommonDefine.ProtoVersion;
		lgpaData.reLogin = relogin;

		NetworkManager.Instance.Send("pspLogin", lgpaData);
	}

	/// <summary>
	/// 组合同步登录验证 
	/// </summary>
	/// <param name="relogin"></param>
	private void ReqLoginByComplexSyncCerAccount(int relogin)
	{
		Debuger.Log("ReqLoginByComplexSyncCerAccount...");
		if (string.IsNullOrEmpty(GamePlayer.Token) && GamePlayer.PspLoginType != LOGIN_TYPE.ANDROID_GUEST)
		{
			GUIManager.Instance.ShowPopView("PleaseLogin");
			return;
		}

		Debuger.Log("LoginComplex: pspType@" + GamePlayer.PspLoginType);

		LoginParamsData lgpaData = new LoginParamsData();
		lgpaData.userName = GamePlayer.UserId;
		lgpaData.token = GamePlayer.Token;
		lgpaData.pspType = (int)GamePlayer.PspLoginType;
		lgpaData.psp = CommonDefine.Psp;
		lgpaData.deviceId = CommonDefine.DeviceId;
		lgpaData.version = CommonDefine.ProtoVersion;
		lgpaData.reLogin = relogin;

		NetworkManager.Instance.Send("pspLogin", lgpaData);
	}

	/// <summary>
	/// 异步同步登录验证 
	/// </summary>
	/// <param name="relogin"></param>
	private void ReqLoginByAsyncCerAccount(int relogin)
	{
		Debuger.Log("ReqLoginByAsyncCerAccount: username@" + GamePlayer.UserId);
		LoginParamsData lgpaData = new LoginParamsData();
		lgpaData.userName = GamePlayer.UserId;
		lgpaData.psp = CommonDefine.Psp;
		lgpaData.deviceId = CommonDefine.DeviceId;
		lgpaData.version = CommonDefine.ProtoVersion;
		lgpaData.reLogin = relogin;

		NetworkManager.Instance.Send("pspLogin", lgpaData);
	}

	/// <summary>
	/// 平台登陆服务器
	/// </summary>
	/// <param name="pspAccountName"></param>
	/// <param name="token"></param>
	public void ReqAsyncPspLogin(string pspAccountName, string token)
	{
		Debuger.Log("ReqAsyncPspLogin: pspAccountName@" + pspAccountName);

		PspParamsData pspData = new PspParamsData();
		pspData.pspUserName = pspAccountName;
		pspData.psp = CommonDefine.Psp;
		pspData.token = token;

		NetworkManager.Instance.Send("pspAsyncLogin", pspData);
	}
	/// <summary>
	/// Game Center异步登录
	/// </summary>
	/// <param name="pspAccountName"></param>
	/// <param name="publicKeyUrl"></param>
	/// <param name="signature"></param>
	/// <param name="salt"></param>
	/// <param name="timestamp"></param>
	public void ReqAsyncPspLoginByGameCenter(string pspAccountName, string publicKeyUrl, byte[] signature, byte[] salt, long timestamp)
	{
		Debuger.Log("ReqAsyncPspLoginByGameCenter: pspAccountName@" + pspAccountName);

		PspParamsData pspData = new PspParamsData();
		pspData.pspUserName = pspAccountName;
		pspData.psp = CommonDefine.Psp;
		pspData.publicKeyUrl = publicKeyUrl;
		pspData.signature = signature;
		pspData.salt = salt;
		pspData.timestamp = timestamp;

		NetworkManager.Instance.Send("pspAsyncLogin", pspData);
	}

	/// <summary>
	/// 创建角色请求
	/// </summary>
	/// <param name="name"></param>
	/// <param name="playerId"></param>
	public void ReqCreateChar(string name, int playerId)
	{
		Debuger.Log("CreateChar: create character@ " + name + " : " + playerId);

		CreateParamsData createCharData = new CreateParamsData();
		createCharData.name = name;
		createCharData.playerId = playerId;

		NetworkManager.Instance.Send("createCharacter", createCharData);
	}

	/// <summary>
	/// 发送随机角色名
	/// </summary>
	/// <param name="sex"></param>
	public void ReqRandomCharName(int sex)
	{
		IntData iData = new IntData();
		iData.data = sex;
		NetworkManager.Instance.Send("randName", iData);
	}

	/// <summary>
	/// 发送选择英雄
	/// </summary>
	/// <param name="heroTempId"></param>
	public void ReqSelectHero(int heroTempId)
	{
		IntData iData = new IntData();
		iData.data = heroTempId;
		NetworkManager.Instance.Send("selectHero", iData);
	}

	// ----------------------------------------------------- Net Message Resp
	/// <summary>
	/// 绑定账户返回
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnBindAccountResp(object netMsgObj)
	{
		StringData strData = netMsgObj as StringData;
		if (strData != null)
		{
			if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
			{
				Debuger.Log("Platform account bind succ...");
				OnPlatformLoginSucc();
			}
			else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.BASE)
			{
				// 自有帐户直接通知成功
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.AccountBind_Succuss);
			}
		}
	}

	/// <summary>
	/// 绑定平台账户返回
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnBindPspAccResp(object netMsgObj)
	{
		IntData intData = netMsgObj as IntData;
		if (intData != null)
		{
			// 绑定成功
			if (intData.data == 0)
			{
				Debuger.Log("Bind AccountResp succ...");
				/* BindAccount成功后, 切换到新账户登录 */
				GamePlayer.SetLoginType(CommonDefine.CurBindingPspType);
				GamePlayer.ClientUniqueUserId = null;
				GamePlayer.UserId = QTGameSdk.GetUserId(GamePlayer.PspLoginType);
				GamePlayer.Token = QTGameSdk.GetToken(GamePlayer.PspLoginType);

				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.AccountBind_Succuss);
			}
			// 已存在的绑定账号
			else if (intData.data == 1)
			{
				// 绑定的平台账户已存在
				GUIManager.Instance.ShowPopView("TipAccountBinded");
				// 绑定账户取消, 退出平台帐户
				QTGameSdk.LoginoutByPspType(CommonDefine.CurBindingPspType);
			}
			// 账户或密码错误
			else if (intData.data == 2)
			{
				GUIManager.Instance.ShowPopView("TipAccountLoginFailed");
				// 绑定账户取消, 退出平台帐户
				QTGameSdk.LoginoutByPspType(CommonDefine.CurBindingPspType);
			}
		}
	}

	/// <summary>
	/// 快速注册响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnQickRegisterResp(object netMsgObj)
	{
		StringData strData = netMsgObj as StringData;
		if (strData != null)
		{
			Debuger.Log("UserKey: " + strData.data);

			// 在同步验证的时候，UserKey不是登陆时的UserKey
			if (CommonDefine.SDKEnvironment != SDK_ENVIRONMENT.SyncLoginCer)
			{
				// 使用返回的UserKey作为游客登录的UserKey 
				GamePlayer.UserId = strData.data;
				GamePlayer.ClientUniqueUserId = strData.data;

				// 如已登陆平台账号, 则绑定平台账号
				if(CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
				{
					// 先上报一次渠道
					HttpServer.Instance.SendSetAccountServer();
					if (GamePlayer.Token != null && GamePlayer.PlatformAccount != null && GamePlayer.Token.Length > 0 && GamePlayer.PlatformAccount.Length > 0)
					{
						OnSureBindPspAccount();
					}
					
				}

				if (CommonDefine.IsNeedCDKey)
				{
					//检查CDkey
					HttpServer.Instance.SendBindCDKey();
				}
			}
		}
	}

	/// <summary>
	/// 登录排队响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnLoginQueueResp(object netMsgObj)
	{
		IntData intData = netMsgObj as IntData;
		if (intData != null)
		{
			Debuger.Log("LoginQueue..." + intData.data);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.LoginQueueUpdate, intData.data);
		}
	}

	/// <summary>
	/// 被踢下线响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnKickOutResp(object netMsgObj)
	{
		StringData strData = netMsgObj as StringData;
		if (strData != null)
		{
			Debuger.Log("Client onKickOut...");
			NetworkManager.Instance.KickOut();
			string content = DataManager.Instance.ErrorCodeDescContainer.GetContent(strData.data);
			GUIManager.Instance.ShowModePopView(content, KickOutAndLoginOut, null);
			Time.timeScale = 0;
		}
	}

	private void KickOutAndLoginOut(params object[] args)
	{
		Time.timeScale = 1;
		GameMain.Instance.ResetGame();
	}

	/// <summary>
	/// 重新登录响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnReLoginResp(object netMsgObj)
	{
		IntData intData = netMsgObj as IntData;
		if (intData != null)
		{
			Debuger.Log("ReLogin success...");
			NetworkManager.Instance.SendFailedMsg();
		}
	}

	/// <summary>
	/// 创建角色响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnCreateCharResp(object netMsgObj)
	{
		StringData strData = netMsgObj as StringData;
		if (strData != null)
		{
			Debuger.Log("OnCreateCharResp: " + strData.data);
			GameMain.Instance.EnterGameState<GameCreateRole>();
			GameMain.Instance.GetGameState<GameCreateRole>().InitRoleName = strData.data;
		}
	}

	/// <summary>
	/// 随机生成角色名响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnRandomCharName(object netMsgObj)
	{
		StringData strData = netMsgObj as StringData;
		if (strData != null)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Random_Name_Update, strData.data);
		}
	}

	/// <summary>
	/// 角色初始化响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnInitCharResp(object netMsgObj)
	{
		CharInitData charInitData = netMsgObj as CharInitData;
		if (charInitData != null)
		{
			Debuger.Log("OnInitChar: " + charInitData.name);
			SetSdkRoleData(charInitData, 0);
			if (GamePlayer.Instance == null)
			{
				GamePlayer.CreateInstance();
			}
			GamePlayer.Instance.Init(charInitData);
			NetworkManager.Instance.SetOnline();
		}

	}

	/// <summary>
	/// 第一场战斗响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnFirstBattleResp(object netMsgObj)
	{
		if (GameMain.Instance.IsGameState<GameFight>() && FightData.Instance().kBattleGuide != null)
		{
			return;
		}

		BattleData bData = netMsgObj as BattleData;
		if (bData != null)
		{
			GameMain.Instance.GetGameState<GameFight>().SetLevelId(bData.passId);
			FightData.Instance().lBattleId = bData.battleId;
			FightData.Instance().m_levelId = bData.passId;
			FightData.Instance().eBattleType = (EBattleType)bData.battleType;
			FightData.Instance().eControlType = (EControlType)bData.isAuto;
            FightData.Instance().ePlayMode = (EPlayMode)bData.playMode;
            FightData.Instance().bNeedMobaStart = FightData.Instance().ePlayMode == EPlayMode.PM_MOBA || FightData.Instance().ePlayMode == EPlayMode.PM_DUICHONG;
            FightData.Instance().fMobaStartTime = FightData.Instance().bNeedMobaStart ? 3 : 0;

			FightData.Instance().bCanResurrect = bData.isResurrect == 1 ? false : true;
			FightData.Instance().fAttackSpeed = bData.attSpeedPer;
			FightData.Instance().fMoveSpeed = bData.movePer;

			FightData.Instance().kSelfWave = bData.attTeam;
			FightData.Instance().kOtherWave = bData.waveTeam;
			FightData.Instance().kEventWave = bData.waveEvent;
			FightData.Instance().bOpenEvent = bData.openEvent;

			FightData.Instance().m_starReq[0] = XmlHelper.Str2StrArray(bData.starReq1);
			FightData.Instance().m_starReq[1] = XmlHelper.Str2StrArray(bData.starReq2);
			FightData.Instance().m_starReq[2] = XmlHelper.Str2StrArray(bData.starReq3);
			FightData.Instance().m_winnintReq = bData.winReq;

            LevelDesc levelDescData = DataManager.Instance.LevelDescContainer.GetData(bData.passId);
			for (int i = 0; i < levelDescData.m_loseReq.Length; i++)
			{
				FightData.Instance().m_loseReq.Add(levelDescData.m_loseReq[i]);
			}

			GameMain.Instance.EnterGameState<GameFight>();
		}
	}

	/// <summary>
	/// 选择英雄响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnSelectHeroResp(object netMsgObj)
	{
		IntData intData = netMsgObj as IntData;
		if (intData != null)
		{
			GUIManager.Instance.HideView<SelectHeroView>();
			FightData.Instance().kBattleGuide.finishSelect = true;
			GamePlayer.Instance.m_nFirstSelectHeroId = intData.data;
			List<Army> list = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].GetTempId() == intData.data)
				{
					FightData.Instance().kCurrentArmy = list[i];
					FightData.Instance().kBattleGuide.selectArmy = list[i];
					break;
				}
			}

			List<Army> kOther = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);
			for (int i = 0; i < kOther.Count; i++)
			{
				if (kOther[i].GetTempId() == 500001)
				{
					FightData.Instance().kBattleGuide.zhangjiaoArmy = kOther[i];
					break;
				}
			}
		}
	}

	/// <summary>
	/// 进入游戏响应
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnEnterGame(object netMsgObj)
	{
		CharInitData charInitData = netMsgObj as CharInitData;
		if (charInitData != null)
		{
			Debuger.Log("OnEnterGame: " + charInitData.name);
			SetSdkRoleData(charInitData, 1);
			if (GamePlayer.Instance == null)
			{
				GamePlayer.CreateInstance();
			}
			GamePlayer.Instance.Init(charInitData);
			NetworkManager.Instance.SetOnline();

			// 如果当前不在战斗里面 
			if (FightData.Instance().kBattleGuide == null && GamePlayer.Instance.GetSceneManager().GetCurSceneId() != GamePlayer.Instance.SceneId)
			{
				GameMain.Instance.EnterGameState<GameCity>();
			}
		}
	}

	/// <summary>
	/// 用户ID返回
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnUserIdResp(object netMsgObj)
	{
		StringData stringData = netMsgObj as StringData;
		if (stringData != null && stringData.data != "0")
		{
			GamePlayer.UserId = stringData.data;
			QTGameSdk.SetUserId();
		}
	}

	/// <summary>
	/// 平台账户登录返回
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnAsyncPspLoginResp(object netMsgObj)
	{
		IntData intData = netMsgObj as IntData;
		if (intData != null)
		{
			if (intData.data == 0)
			{
				// 本账户不存在, 退出平台帐户
				QTGameSdk.Loginout();
			}
			else if (intData.data == 1)
			{
				// 本账户存在, 登陆成功
				OnPlatformLoginSucc();
			}
			else if (intData.data == 2)
			{
				GUIManager.Instance.ShowDialogView("BindPspAccount", OnSureBindPspAccount, null, OnCancelPspAccountLogin, null);
			}
		}
	}

	/// <summary>
	/// 平台授权登陆成功
	/// </summary>
	private void OnPlatformLoginSucc()
	{
		Debuger.Log("OnPlatformLoginSucc: platformAccount@" + QTGameSdk.GetPlatfromAccount());
		GamePlayer.PlatformAccount = QTGameSdk.GetPlatfromAccount();
		GamePlayer.Token = QTGameSdk.GetToken();
	}

	/// <summary>
	/// 绑定现有平台帐户
	/// </summary>
	/// <param name="args"></param>
	private void OnSureBindPspAccount(params object[] args)
	{
		ReqBindPlatformAccount(QTGameSdk.GetPlatfromAccount(), QTGameSdk.GetPlatfromPlayerId());
	}

	/// <summary>
	/// 平台账户查询返回
	/// </summary>
	/// <param name="netMsgObj"></param>
	private void OnAsyncPspOtherResp(object netMsgObj)
	{
		// 本账户不存在, 询问是否登录其他游戏账户
		StringData strData = netMsgObj as StringData;
		if (strData != null)
		{
			if (string.IsNullOrEmpty(strData.data))
				GUIManager.Instance.ShowDialogView("LoginNewPspAccount", OnPspAccountLoigin, null, OnCancelPspAccountLogin, null);
			else
			{
				object[] clientUniqueUserId = new object[1];
				clientUniqueUserId[0] = strData.data;
				GUIManager.Instance.ShowDialogView("ChangePspAccount", OnChangePspAccountLogin, clientUniqueUserId, OnCancelPspAccountLogin, null);
			}
		}
	}

	/// <summary>
	/// 登陆新平台帐户
	/// </summary>
	/// <param name="args"></param>
	private void OnPspAccountLoigin(params object[] args)
	{
		Debuger.Log("LoginNewPspAccount platformAccount@" + QTGameSdk.GetPlatfromAccount());
		GamePlayer.PlatformAccount = QTGameSdk.GetPlatfromAccount();
		GamePlayer.Token = QTGameSdk.GetToken();
		GamePlayer.UserId = null;
		GamePlayer.ClientUniqueUserId = null;
		GamePlayer.CurServerId = 0;

		GameMain.Instance.ResetGame();
	}

	/// <summary>
	/// 关联现有平台帐户
	/// </summary>
	/// <param name="args"></param>
	private void OnChangePspAccountLogin(params object[] args)
	{
		string clientUniqueUserId = args[0].ToString();
		Debuger.Log("ChangePspAccount platformAccount@" + QTGameSdk.GetPlatfromAccount() + " clientUniqueUserId@" + clientUniqueUserId);
		GamePlayer.PlatformAccount = QTGameSdk.GetPlatfromAccount();
		GamePlayer.Token = QTGameSdk.GetToken();
		GamePlayer.UserId = clientUniqueUserId;
		GamePlayer.ClientUniqueUserId = clientUniqueUserId;
		GamePlayer.CurServerId = 0;

		GameMain.Instance.ResetGame();
	}

	private void OnCancelPspAccountLogin(params object[] args)
	{
		QTGameSdk.Loginout();
	}

	/// <summary>
	/// 上报平台角色数据
	/// </summary>
	/// <param name="roleData"></param>
	/// <param name="type">0新角色，1老角色</param>
	public void SetSdkRoleData(CharInitData roleData, int type)
	{
		if (roleData != null)
		{
			QTGameSdk.SetRoleDataByType(roleData.cid.ToString(), roleData.name, roleData.lv.ToString(), GamePlayer.CurServerId.ToString(), GamePlayer.CurServerName, roleData.vip.ToString(), type);
		}

		QTAnalyticsSdk.LogEnterGame(CommonDefine.Psp);
		QTIGAWGameSdk.LogLoginGame();
	}
}

/// <summary>
/// 网络逻辑管理对象
/// </summary>
public class NetLogicManager
{
	private List<BaseNetLogic> m_NetLogicList;

	public NetLogicManager()
	{
		m_NetLogicList = new List<BaseNetLogic>();
	}

	#region 单实例
	private static NetLogicManager m_Instance = null;

	public static NetLogicManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new NetLogicManager();
			}

			return m_Instance;
		}
	}

	#endregion

	public void Update()
	{
		for (int count = 0; count < m_NetLogicList.Count; count++)
		{
			m_NetLogicList[count].Update();
		}
	}

	/// <summary>
	/// 创建并加载网络处理逻辑
	/// </summary>
	public void LoadNetLogic<T>() where T : BaseNetLogic
	{
		T baseNetLogic = GetNetLogic<T>();
		if (baseNetLogic == null)
		{
			baseNetLogic = System.Activator.CreateInstance<T>();
			baseNetLogic.Load();
			m_NetLogicList.Add(baseNetLogic);
		}
		else
		{
			baseNetLogic.Load();
		}
	}

	/// <summary>
	/// 取得网络处理逻辑
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <returns></returns>
	public T GetNetLogic<T>() where T : BaseNetLogic
	{
		for (int count = 0; count < m_NetLogicList.Count; count++)
		{
			if (m_NetLogicList[count].GetType() == typeof(T))
			{
				return m_NetLogicList[count] as T;
			}
		}

		return null;
	}

	/// <summary>
	/// 卸载网络处理逻辑
	/// </summary>
	public void UnloadNetLogic<T>() where T : BaseNetLogic
	{
		for (int count = 0; count < m_NetLogicList.Count; count++)
		{
			if (m_NetLogicList[count].GetType() == typeof(T))
			{
				m_NetLogicList[count].Unload();
				break;
			}
		}
	}
}
#endif
