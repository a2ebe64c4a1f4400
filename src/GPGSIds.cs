/// <summary>
/// Holds string constants, one per achievement name, each set to an identifier string. Because they
/// are const, each value is copied into the calling code when it compiles, so changing a string
/// means rebuilding every caller that uses it. Names with a double underscore, such as
/// achievement__10, are separate constants from their single-underscore forms, such as
/// achievement_10. The plain achievement constant is separate again. The class is static, so it has
/// no instances, and the constants are in no numeric order, so find a constant by its name rather
/// than by its position.
/// </summary>
public static class GPGSIds
{
	public const string achievement__10 = "ACHIEVEMENT__10_ID";

	public const string achievement_23 = "ACHIEVEMENT_23_ID";

	public const string achievement_33 = "ACHIEVEMENT_33_ID";

	public const string achievement_13 = "ACHIEVEMENT_13_ID";

	public const string achievement_63 = "ACHIEVEMENT_63_ID";

	public const string achievement__1 = "ACHIEVEMENT__1_ID";

	public const string achievement_53 = "ACHIEVEMENT_53_ID";

	public const string achievement_29 = "ACHIEVEMENT_29_ID";

	public const string achievement_39 = "ACHIEVEMENT_39_ID";

	public const string achievement_19 = "ACHIEVEMENT_19_ID";

	public const string achievement_34 = "ACHIEVEMENT_34_ID";

	public const string achievement_49 = "ACHIEVEMENT_49_ID";

	public const string achievement_28 = "ACHIEVEMENT_28_ID";

	public const string achievement_2 = "ACHIEVEMENT_2_ID";

	public const string achievement_3 = "ACHIEVEMENT_3_ID";

	public const string achievement_21 = "ACHIEVEMENT_21_ID";

	public const string achievement_31 = "ACHIEVEMENT_31_ID";

	public const string achievement_6 = "ACHIEVEMENT_6_ID";

	public const string achievement_11 = "ACHIEVEMENT_11_ID";

	public const string achievement_4 = "ACHIEVEMENT_4_ID";

	public const string achievement_5 = "ACHIEVEMENT_5_ID";

	public const string achievement_25 = "ACHIEVEMENT_25_ID";

	public const string achievement_35 = "ACHIEVEMENT_35_ID";

	public const string achievement_8 = "ACHIEVEMENT_8_ID";

	public const string achievement_15 = "ACHIEVEMENT_15_ID";

	public const string achievement_45 = "ACHIEVEMENT_45_ID";

	public const string achievement_55 = "ACHIEVEMENT_55_ID";

	public const string achievement_43 = "ACHIEVEMENT_43_ID";

	public const string achievement_7 = "ACHIEVEMENT_7_ID";

	public const string achievement_27 = "ACHIEVEMENT_27_ID";

	public const string achievement_37 = "ACHIEVEMENT_37_ID";

	public const string achievement_17 = "ACHIEVEMENT_17_ID";

	public const string achievement_47 = "ACHIEVEMENT_47_ID";

	public const string achievement_57 = "ACHIEVEMENT_57_ID";

	public const string achievement_24 = "ACHIEVEMENT_24_ID";

	public const string achievement_9 = "ACHIEVEMENT_9_ID";

	public const string achievement__20 = "ACHIEVEMENT__20_ID";

	public const string achievement__2 = "ACHIEVEMENT__2_ID";

	public const string achievement_61 = "ACHIEVEMENT_61_ID";

	public const string achievement_41 = "ACHIEVEMENT_41_ID";

	public const string achievement_26 = "ACHIEVEMENT_26_ID";

	public const string achievement__40 = "ACHIEVEMENT__40_ID";

	public const string achievement_22 = "ACHIEVEMENT_22_ID";

	public const string achievement_32 = "ACHIEVEMENT_32_ID";

	public const string achievement_12 = "ACHIEVEMENT_12_ID";

	public const string achievement_62 = "ACHIEVEMENT_62_ID";

	public const string achievement_42 = "ACHIEVEMENT_42_ID";

	public const string achievement_36 = "ACHIEVEMENT_36_ID";

	public const string achievement_16 = "ACHIEVEMENT_16_ID";

	public const string achievement__4 = "ACHIEVEMENT__4_ID";

	public const string achievement_56 = "ACHIEVEMENT_56_ID";

	public const string achievement_38 = "ACHIEVEMENT_38_ID";

	public const string achievement_46 = "ACHIEVEMENT_46_ID";

	public const string achievement_48 = "ACHIEVEMENT_48_ID";

	public const string achievement_58 = "ACHIEVEMENT_58_ID";

	public const string achievement_18 = "ACHIEVEMENT_18_ID";

	public const string achievement_20 = "ACHIEVEMENT_20_ID";

	public const string achievement_30 = "ACHIEVEMENT_30_ID";

	public const string achievement_10 = "ACHIEVEMENT_10_ID";

	public const string achievement_60 = "ACHIEVEMENT_60_ID";

	public const string achievement = "ACHIEVEMENT_ID";

	public const string achievement_40 = "ACHIEVEMENT_40_ID";

	public const string achievement_50 = "ACHIEVEMENT_50_ID";

	public const string achievement_14 = "ACHIEVEMENT_14_ID";

	public const string achievement_44 = "ACHIEVEMENT_44_ID";

	public const string achievement_54 = "ACHIEVEMENT_54_ID";

	public const string achievement_52 = "ACHIEVEMENT_52_ID";

	public const string achievement__30 = "ACHIEVEMENT__30_ID";

	public const string achievement_51 = "ACHIEVEMENT_51_ID";

	public const string achievement_59 = "ACHIEVEMENT_59_ID";

	public const string achievement__3 = "ACHIEVEMENT__3_ID";
}
