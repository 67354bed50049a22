using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Schedules the local "come back" notifications when the game quits: after 1 day, 3 days and
/// 148 hours. The device's notification service is a plain stand-in here: each schedule is logged
/// and its delay kept in n_Scheduled_Seconds.
/// </summary>
public class NotificationAndroid : MonoBehaviour
{
	public List<int> n_Scheduled_Seconds = new List<int>();

	public void createNotification24(int seconds)
	{
		Schedule("24", seconds);
	}

	public void createNotification72(int seconds)
	{
		Schedule("72", seconds);
	}

	public void createNotification148(int seconds)
	{
		Schedule("148", seconds);
	}

	void Schedule(string name, int seconds)
	{
		n_Scheduled_Seconds.Add(seconds);
		Debug.Log("NotificationAndroid: notification " + name + " in " + seconds + " s (plain stand-in)");
	}
}
