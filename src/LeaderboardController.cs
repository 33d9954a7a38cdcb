/*
 * Activates Google Play Games as Unity's Social provider on start. On request it signs the user
 * in, reports the total coin count read in Start to the configured leaderboard, and opens the
 * leaderboard UI only if that report succeeds.
 */
using UnityEngine;
using System;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LeaderboardController : MonoBehaviour
{
	public GUIStyle style;
	private string result;
	private int totalCoins;
	private string leaderboardId;
	/// <summary>
	/// Выполняется при инициализации
	/// </summary>
	void Start()
	{
		result = string.Empty;
		totalCoins = GlobalParameters.TotalCoins;
		leaderboardId = GlobalParameters.LeaderboardId;
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}
	/// <summary>
	/// Выполняется каждый кадр
	/// </summary>
	void Update()
	{
	}

	/// <summary>
	/// Calls _handle_action_over with _mode right away. Sign-in and the score report finish later
	/// in callbacks, so the caller is notified before the leaderboard appears.
	/// </summary>
	public void ShowLedaerboard(byte _mode,Action<byte> _handle_action_over)
	{
		Authenticate();
		_handle_action_over(_mode);
	}
	#region Authenticate
	public void Authenticate()
	{
		result = "Authenticate";
		Social.localUser.Authenticate((bool authenticate_success, string error) => {
			if (authenticate_success)
			{
				result = "Success/" + error;
				//当用户成功登陆GooglePlayGames后上传数据到Leaderboard
				//totalCoins，为想要上传的数据
				//leaderboardId 是在构建UnityAndroid排行统计系统中需要填入的内容
				Social.ReportScore(totalCoins, leaderboardId, (report_score_success) => {
					if (report_score_success)
					{
						Social.ShowLeaderboardUI();
					}
				});
			}
			else
			{
				result = "Failed/" + error;
			}
		});
	}
	#endregion
}
