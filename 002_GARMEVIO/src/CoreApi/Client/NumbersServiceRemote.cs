/*
 * Implements INumbersService through the inherited request helpers. Each method collects its
 * arguments into contents tagged with the parameter names and sends them with the method's own
 * name. It covers getting a next number as an int for an entity and number type, fetching a
 * dsNumbersView, and pushing a list of NumberDto updates. Each operation has a synchronous and an
 * awaited form that share one method-name string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Newtonsoft.Json;

using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;


namespace GARMEVIO.CoreApi.Client
{
    public class NumbersServiceRemote: ApiClientBase, INumbersService
    {
        // General structure of the remote clients:
        // 
        // Get the contents of the API call into a dictionary.
        // Append parameters to the content with parameter name as the key and the paramter as the value.
        // Send the request with the contents and return the result.

        public NumbersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This is assigned once, after the base constructor, and differs from the name that
            // NextNumberServiceRemote sets.
            ServiceName = "NumbersService";
        }

        #region INumbersService

        //----------------------------------------------------------------------
        public int GetNextNumber(Principal p, Guid entityId, NumberType type)
        {
            // The method name matches NextNumberServiceRemote.GetNextNumber, but this class sets a
            // different ServiceName and reads the reply as an int.
            var methodName = nameof(GetNextNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(entityId), entityId);
            // The parameter is named type, so the key is "type" rather than the "numberType" key
            // that NextNumberServiceRemote sends.
            AppendContent(contents, nameof(type), type);

            var result = SendRequest<int>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<int> GetNextNumberAsync(Principal p, Guid entityId, NumberType type)
        {
            // The synchronous method's name is used, so both variants send "GetNextNumber".
            var methodName = nameof(GetNextNumber);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(entityId), entityId);
            AppendContent(contents, nameof(type), type);

            var result = await SendRequestAsync<int>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public dsNumbersView GetNumbersView(Principal p)
        {
            var methodName = nameof(GetNumbersView);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            // Only the principal is sent, and the whole dsNumbersView is read back from the reply.
            var result = SendRequest<dsNumbersView>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<dsNumbersView> GetNumbersViewAsync(Principal p)
        {
            var methodName = nameof(GetNumbersView);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            var result = await SendRequestAsync<dsNumbersView>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public void UpdateNumbers(Principal principal, List<NumberDto> numbers)
        {
            var methodName = nameof(UpdateNumbers);
            var contents = GetContents();

            // The key here is "principal", from nameof(principal), not "p".
            AppendContent(contents, nameof(principal), principal);
            // The whole list is appended as a single value, and an empty or null list is passed as
            // given.
            AppendContent(contents, nameof(numbers), numbers);

            SendRequest(methodName, contents);
        }

        //----------------------------------------------------------------------
        public async Task UpdateNumbersAsync(Principal principal, List<NumberDto> numbers)
        {
            // The synchronous method's name is used, so both variants send "UpdateNumbers".
            var methodName = nameof(UpdateNumbers);
            var contents = GetContents();

            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(numbers), numbers);

            await SendRequestAsync(methodName, contents);
        }

        #endregion
    }
}
