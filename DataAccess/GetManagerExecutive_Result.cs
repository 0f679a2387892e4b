/*
 * Flat row of an executive's id and name.
 */
namespace DataAccess
{
    public class GetManagerExecutive_Result
    {
        public int Executive_Id { get; set; }
        public string Name { get; set; }
    }
}
