/*
 * Wraps the remote numbering service, resolved from the core API, for three tasks: getting the
 * next number of a given type, finding other uses of a number the user typed, and saving such a
 * number. Each call passes null as the service's first argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Numbering.Contracts;

namespace GARMEVIO.Mobile.Core.Services
{
    public class NextNumberService : BaseService
    {
        private INextNumberService _nextNumberService;
        
        public NextNumberService ()
        {
            _nextNumberService = AppInfo.CoreApiService.Resolve<INextNumberService>();
        }

        public NextNumberDto GetNextNumber (NumberType numberType, NumberSource numberSource = NumberSource.Default)
        {
            var result = _nextNumberService.GetNextNumber(null, numberType, numberSource);
            if (result == null)
                return null;

            return result;
        }

        public List<DuplicateNumberDto> CheckOtherInstancesOfUserNumber (string number, NumberType numberType)
        {
            // A null reply is passed on as null; any other reply is copied into a List.
            var result = _nextNumberService.OtherInstancesOfNumber(null, numberType, number);
            if (result == null)
                return null;

            return result.ToList();
        }

        public async Task SaveUserNumber (string number, NumberType numberType)
        {
            await _nextNumberService.SaveUserNumberAsync(null, numberType, number);

            return;
        }

    }
}
