/*
 * Visit fields under a second name: DSRDTO inherits all of VisitDTO and adds nothing.
 */
namespace DTO
{
    public class DSRDTO : VisitDTO
    {
    }
}
