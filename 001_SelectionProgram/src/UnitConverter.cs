/// <summary>
/// Converts a value between units in two steps: first into the unit at position 0 of the matching
/// array, then from that base into the target unit. The integer unit arguments are positions in
/// these arrays, so flow unit 4 is cfm and pressure unit 3 is in water. An index a method does not
/// handle, including 0, leaves the value unchanged on that step. The methods share no state.
/// </summary>
public static class UnitConverter
{
	public static string[] FlowUnits = new string[5]
	{
		"m³/s",
		"m³/min",
		"m³/h",
		"L/s",
		"cfm"
	};

	public static string[] PressureUnits = new string[4]
	{
		"Pa",
		"mbar",
		"mm water",
		"in water"
	};

	public static string[] SpeedUnits = new string[2]
	{
		"r/min",
		"r/s"
	};

	public static string[] ShortLengthUnits = new string[2]
	{
		"mm",
		"in"
	};

	public static string[] LengthUnits = new string[2]
	{
		"m",
		"ft"
	};

	public static string[] TemperatureUnits = new string[2]
	{
		"°C",
		"°F"
	};

	public static string[] PowerUnits = new string[2]
	{
		"kW",
		"hp"
	};

	public static double ConvertFlowRate(double value, int fromUnit, int toUnit)
	{
		// Converts the input to m³/s. For example, 120 m³/min becomes 2 m³/s, and the L/s branch
		// below then gives 2000.
		if (fromUnit == 1)
		{
			value *= 1.0 / 60.0;
		}
		else if (fromUnit == 2)
		{
			value *= 1.0 / 3600.0;
		}
		else if (fromUnit == 3)
		{
			value *= 0.001;
		}
		else if (fromUnit == 4)
		{
			value *= 0.000472;
		}
		// Converts from m³/s to the target unit. A target of 0 returns the value in m³/s.
		if (toUnit == 1)
		{
			value *= 60.0;
		}
		else if (toUnit == 2)
		{
			value *= 3600.0;
		}
		else if (toUnit == 3)
		{
			value *= 1000.0;
		}
		else if (toUnit == 4)
		{
			value *= 2119.0;
		}
		return value;
	}

	public static double ConvertPressure(double value, int fromUnit, int toUnit)
	{
		// Converts the input to Pa, so 2 mbar becomes 200 Pa.
		if (fromUnit == 1)
		{
			value *= 100.0;
		}
		else if (fromUnit == 2)
		{
			value *= 9.807;
		}
		else if (fromUnit == 3)
		{
			value *= 249.08;
		}
		// Divides by the same factor that the matching source branch multiplies by.
		if (toUnit == 1)
		{
			value /= 100.0;
		}
		else if (toUnit == 2)
		{
			value /= 9.807;
		}
		else if (toUnit == 3)
		{
			value /= 249.08;
		}
		return value;
	}

	public static double ConvertRotationalSpeed(double value, int fromUnit, int toUnit)
	{
		// The base unit is r/min, so 5 r/s becomes 300 r/min.
		if (fromUnit == 1)
		{
			value *= 60.0;
		}
		if (toUnit == 1)
		{
			value /= 60.0;
		}
		return value;
	}

	public static double ConvertShortLength(double value, int fromUnit, int toUnit)
	{
		// The base unit is mm, so 2 in becomes 50.8 mm.
		if (fromUnit == 1)
		{
			value *= 25.4;
		}
		if (toUnit == 1)
		{
			value /= 25.4;
		}
		return value;
	}

	public static double ConvertLength(double value, int fromUnit, int toUnit)
	{
		if (fromUnit == 1)
		{
			value *= 0.3048;
		}
		if (toUnit == 1)
		{
			value /= 0.3048;
		}
		return value;
	}

	public static double ConvertTemperature(double value, int fromUnit, int toUnit)
	{
		// The base unit is °C, so 212 °F gives 100 °C. The 32 is subtracted before scaling.
		if (fromUnit == 1)
		{
			value = (value - 32.0) * 5.0 / 9.0;
		}
		if (toUnit == 1)
		{
			value = value * 9.0 / 5.0 + 32.0;
		}
		return value;
	}

	public static double ConvertPower(double value, int fromUnit, int toUnit)
	{
		// The base unit is kW, so 1.341 hp becomes 1 kW.
		if (fromUnit == 1)
		{
			value /= 1.341;
		}
		if (toUnit == 1)
		{
			value *= 1.341;
		}
		return value;
	}
}
