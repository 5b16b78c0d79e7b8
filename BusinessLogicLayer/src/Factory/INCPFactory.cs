/*
 * Contract for picking an INCP implementation by NCPTYPE and fetching it.
 */
using Shared.Enums;


namespace BusinessLogicLayer.Factory
{
    public interface INCPFactory
    {
        INCP ncp { get; set; }

        INCP GetNCPInstance();
        NCPTYPE GetNCPTYPE();
        
        void SetNCP(NCPTYPE newNCPType);
    }
}
