using UnityEngine;
using GameUp;

public class MP_Match : MonoBehaviour
{
	private SessionClient session;

	private int requiredPlayerCount = 2;

	void Start()
	{
		//Restore the saved session.
		session = SessionClient.Deserialize (PlayerPrefs.GetString("Session"));
		
		// Trigger a match queue request - this will either create a new running match or queue the user in the gamers
		// queue until another user comes along.
		session.CreateMatch(requiredPlayerCount, match =>
		                    {
			// This lambda is executed once the match has been created.
			Debug.Log("Let the battle commence!");
		}, () =>
		                    {
			// This lambda is executed if there are no remote users immediately available to play, but the user has been
			// queued for a game.
			Debug.Log("No match immediately available - user has been queued.");
		}, (status, reason) =>
		                    {
			Debug.LogErrorFormat("The request failed with '{0}' and '{1}'.", status, reason);
		});
		
		// Look up a list of the player's current matches.
		session.GetAllMatches(matchList =>
		                      {
			//Loop through the match list
			foreach(var match in matchList)
			{
				//Write out the match ID...
				Debug.LogFormat("The match has ID: '{0}'.", match.MatchId);
				
				//We can also display the current turn number.
				Debug.LogFormat("The current match turn is '{0}'.", match.TurnCount);
				
				//The 'Gamers' array is a simple list of all users registered against this match.
				foreach(var gamer in match.Gamers)
				{
					Debug.LogFormat("Player '{0}' is in the match.", gamer);
				}
				// Passed to GetTurnData as the turn count to start from, and the same for every
				// match.
				int lastTurnCount = 2;
				//Get full turn by turn information.
				session.GetTurnData(match.MatchId, lastTurnCount, matchTurnList =>
				                    {
					foreach(var matchTurn in matchTurnList)
					{
						Debug.LogFormat("User '{0}' played turn number '{1}'.", matchTurn.Gamer, matchTurn.TurnNumber);
						
						Debug.LogFormat("Turn data: '{0}'.", matchTurn.Data);
					}
				}, (status, reason) =>
				                    {
					Debug.LogErrorFormat("The request failed with '{0}' and '{1}'.", status, reason);
				});
			}
		}, (status, reason) =>
		                      {
			Debug.LogErrorFormat("The request failed with '{0}' and '{1}'.", status, reason);
		});
	}
	
}
