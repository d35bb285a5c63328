/*
 * Identical to the checkable card cell: it adds no members or behaviour.
 */
namespace GARMEVIO.Mobile.Core.Cells
{
    public class DeletableCardViewCell : CheckableCardViewCell
    {
        public DeletableCardViewCell()
        {

        }
    }
}
