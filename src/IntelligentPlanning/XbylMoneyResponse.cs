
/*
 * Binds the response envelope whose data carries the money field that XBYL reads as its balance.
 */
namespace IntelligentPlanning
{

    public class XbylMoneyResponse : DzylResponse<DzylMoney>
    {
    }
}
