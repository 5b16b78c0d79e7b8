namespace Shared.Enums;

public enum NCPTYPE { TELTANOR_NCP, QUADRO_NCP, EMULATION_NCP }

/// <summary>The encoder's protocol number, also the protocol combo index of the Parameters view.</summary>
public enum ProtocolType { SSI = 0, BISS = 1, AqB = 2 }

/// <summary>Degree, DegreesMinutesSeconds and Radian are the codes 0, 1, 2 kept in the PositionUnit setting.</summary>
public enum PositionUnit { Degree = 0, DegreesMinutesSeconds = 1, Radian = 2, MiliRad, Count, Revolution, Millimeter }

public enum ExecutionResult { Success, Failed, FunctionFailed }

public enum AutoCalibrationStateEnums { FirstCoarse, FirstFine, Second }

public enum AutoCalibrationStatusEnums { NotSuccessfull, ReceivedButInProgress, ReceivedOK_AND_ExecutionSuccess }
