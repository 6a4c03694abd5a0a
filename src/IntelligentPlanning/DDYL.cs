/*
 * DDYL is PlanningPlatform under the brand's own name: XHUI derives from it and the ddyl, lszx
 * and olyl slots hold one.
 */
global using DDYL = IntelligentPlanning.PlanningPlatform;
