/*
 * Names projection types with explicit values 1 to 4.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    public enum ProjectionType
    {
        NonRallaRia1 = 1,     
        NonRallaRia2 = 2,
        NonRallaRia3 = 3,
        ProjectionWelvelia = 4,
        /// <summary>
        /// An alias: RallaRia and ProjectionWelvelia both equal 4.
        /// </summary>
        RallaRia = ProjectionWelvelia,
    }
}
