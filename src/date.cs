using System;
using System.Globalization;

/// <summary>
/// The server's UTC date and time.
/// </summary>
[Serializable]
public class date
{
	public int year;
	public int month;
	public int day;
	public int hour;
	public int minute;
	public int second;

	/// <summary>
	/// That day in local time, as daily_reward keeps it.
	/// </summary>
	public string local()
	{
		DateTime utc = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
		return utc.ToLocalTime().ToString(daily_reward.DAY_FORMAT, CultureInfo.InvariantCulture);
	}
}
