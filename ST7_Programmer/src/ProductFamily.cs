namespace VellaLin.Model
{
    /// <summary>
    /// The product IDs that AsmCodeDAO.GetProducts gives, from "1|FCA" to "6|FSP".
    /// </summary>
    public enum ProductFamily
    {
        FCA = 1,
        FCM,
        FCV,
        FTA,
        FTD,
        FSP
    }
}
