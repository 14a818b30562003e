using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The daily gift. Days are the server's days; the gift's day number is 1 + the run of consecutive
/// days taken up to yesterday, or that run once today's gift is taken.
/// </summary>
public class daily_reward
{
	public const string DAY_FORMAT = "yyyy-MM-dd";
	const string LAST_DAY = "DAILY_REWARD_LAST_DAY";
	const string RUN_DAYS = "DAILY_REWARD_RUN_DAYS";
	const string COUNT_DAY_4_PLUS = "DAILY_REWARD_COUNT_DAY_4_PLUS";

	/// <summary>
	/// Null until the server has told the day.
	/// </summary>
	public static string today_month_year_server;

	public static bool is_available()
	{
		return today_month_year_server != null && !PlayerPrefs.GetString(LAST_DAY).Equals(today_month_year_server);
	}

	static int day_number()
	{
		string last_day = PlayerPrefs.GetString(LAST_DAY);
		int run_days = PlayerPrefs.GetInt(RUN_DAYS);
		if (today_month_year_server == null)
		{
			return 1;
		}
		if (last_day.Equals(today_month_year_server))
		{
			return run_days;
		}
		DateTime today = DateTime.ParseExact(today_month_year_server, DAY_FORMAT, CultureInfo.InvariantCulture);
		string yesterday = today.AddDays(-1).ToString(DAY_FORMAT, CultureInfo.InvariantCulture);
		return last_day.Equals(yesterday) ? run_days + 1 : 1;
	}

	public static bool is_day_2()
	{
		return day_number() == 2;
	}

	public static bool is_day_3()
	{
		return day_number() == 3;
	}

	public static bool is_day_4_plus()
	{
		return day_number() >= 4;
	}

	public static void save_reward()
	{
		int run_days = day_number();
		PlayerPrefs.SetString(LAST_DAY, today_month_year_server);
		PlayerPrefs.SetInt(RUN_DAYS, run_days);
	}

	public static void reset_day_4_plus()
	{
		PlayerPrefs.SetInt(COUNT_DAY_4_PLUS, 0);
	}

	public static void count_day_4_plus()
	{
		PlayerPrefs.SetInt(COUNT_DAY_4_PLUS, get_count_day_4_plus() + 1);
	}

	public static int get_count_day_4_plus()
	{
		return PlayerPrefs.GetInt(COUNT_DAY_4_PLUS);
	}
}
