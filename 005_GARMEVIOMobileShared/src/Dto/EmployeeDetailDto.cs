/*
 * Employee view built on EntityDto that computes its display name and entity type instead of
 * storing them.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class EmployeeDetailDto : EntityDto
    {      
        public string Department { get; set; }       
 
        /// <summary>
        /// new hides the base Description rather than overriding it, so reads through an EntityDto
        /// reference still see the stored value; here LastName "B" and FirstName "A" give "B, A",
        /// and a null part becomes empty.
        /// </summary>
        public new virtual string Description
        {
            get
            {
                return LastName + ", " + FirstName;
            }
        }

        /// <summary>
        /// Always "E"; it also hides the base property, so reads through an EntityDto reference
        /// return the stored value.
        /// </summary>
        public new virtual string EntityType
        {
            get
            {
                return "E";
            }
        }
    
        public Guid? UserName { get; set; }

        public bool IsTwUser { get; set; }
       
        public string Supervisor { get; set; }
        public string StockLocation { get; set; }
        public string Barcode { get; set; }
        public bool IsTransferAllowed { get; set; }
    }
}
