/*
 * Counts the minutes played today in PlayerPrefs. On start the count is reset if the stored day of
 * year differs from today's. After that, a self-rescheduling Invoke adds one every 60 seconds.
 */
using UnityEngine;
using System;

public class DailyOnLine : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // An unsaved date reads as -1, which never equals a real day of year (1 to 366), so the
        // first run always resets.
        if (DateTime.Now.DayOfYear != DailyDate) {
            DailyDate = DateTime.Now.DayOfYear;
            OnLineMinutes = 0;
        }
        Invoke("UpdateOnline", 60);
	}

    void UpdateOnline() {
        OnLineMinutes++;
        // Rescheduling from inside the callback keeps the one-minute tick repeating.
        Invoke("UpdateOnline", 60);
    }

    int OnLineMinutes {
        set {
            PlayerPrefs.SetInt("daily_online_minutes", value);
        }
        get {
            return PlayerPrefs.GetInt("daily_online_minutes", 0);
        }
    }
    int DailyDate {
        set {
            PlayerPrefs.SetInt("daily_date", value);
        }
        get {
            return PlayerPrefs.GetInt("daily_date", -1);
        }
    }
}
