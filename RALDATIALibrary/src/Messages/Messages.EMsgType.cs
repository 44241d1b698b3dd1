namespace RALDATIA.Library.Messages
{
    /// <summary>
    /// Severity of a message, ranked none &lt; info &lt; warning &lt; error. The code spells each level
    /// several ways; the spellings of one level share its value, so a check for errors sees every
    /// error (Critical, UserInput_Errors and Calculation_Errors included).
    /// </summary>
    public enum EMsgType
    {
        none = 0,
        info = 1,
        Info = info,
        eInfo = info,
        Hint = info,
        Note = info,
        ENotes = info,
        warning = 2,
        Warning = warning,
        WARNING = warning,
        eWarning = warning,
        EWarnings = warning,
        Attention = warning,
        error = 3,
        Error = error,
        ERROR = error,
        eError = error,
        EErrors = error,
        Critical = error,
        UserInput_Errors = error,
        Calculation_Errors = error
    }

    /// <summary>
    /// Where a message comes from; spellings of one origin share one value.
    /// </summary>
    public enum EDataMsgOrigin
    {
        Unknown = 0,
        NA = Unknown,
        INPUT = 1,
        input = INPUT,
        eInput = INPUT,
        InputData = INPUT,
        UserInput = INPUT,
        DATA = 2,
        Data = DATA,
        DMOrgData = DATA,
        PROGRAM = 3,
        InApplication = PROGRAM,
        FwProgVerification = PROGRAM,
        CALC = 4,
        Calc = CALC,
        Calculation = CALC,
        DMOrgCalculation = CALC,
        CalcEval = CALC,
        Check = 5,
        Checks = Check,
        DataCheck = Check,
        ProgramDataCheck = Check,
        UserDataCheck = Check,
        Component = 6,
        Components = Component,
        eOutput = 7,
        LocalFallback = 8,
        Init = 9,
        Message = 10,
        Project = 11,
        Eurocode = 12,
        referenceDoc = 13,
        Peripheral = 14
    }
}
