/*
 * Public enumeration of fourteen values, numbered 0 through 13 in declaration order, so Kappa is 9
 * and Cancelled is 10.
 */
namespace App
{
    public enum Tier {
        Alpha,
         Beta,
        Gamma,
        Delta,
        Epsilon,
        Zeta,
        Eta,
        Theta,   
        Iota,     
        Kappa,
        Cancelled,
        Failed,
        Converting,
        Completed
    }
}
