using IntelligentPlanning.Models.Dzyl;

namespace IntelligentPlanning
{

    public class XbylMoneyResponse : DzylResponse<DzylMoney>
    {
    }
}
