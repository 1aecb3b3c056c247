namespace DalleTor.Utilities.Regression
{
    /// <summary>
    /// Least squares curve models, each with one independent variable x.
    /// </summary>
    public enum RegressionType
    {
        Linear,    
            //Linear Least squares, it has one indepedent variable in the left side ( y = ax + b).
        Logarithmic,
            //Logarithmic Least squares fitting, it has one indepedent variable in the left side  (y = a ln(x) + b).
        Power,
            //Power Least squares fitting, it has one indepedent variable in the left side ( y = axb ).
    }
}
