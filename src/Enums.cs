/// <summary>
/// Declares plain enums of named constants with no explicit values, so each numbers its members
/// from zero.
/// </summary>
public enum status { idle, recentering_wait, recentering_done, calibration_wait, calibration_active, calibration_done, }
public enum Locations { main, }
public enum Buttons { main_begin, main_calibrate, main_recenter, }
enum InfoStrings { instructions, stagetwo, }
