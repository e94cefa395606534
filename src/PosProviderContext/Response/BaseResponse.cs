/*
 * Common status part of every COM-visible response: Response holds one code and message, and
 * Business holds the business rule list. Constructors and setters replace null with defaults, Ok
 * for Response and an empty array for Business, so neither property ever reads as null.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Code;
using System.Runtime.InteropServices;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class BaseResponse
    {
        private ResponseData response;
        private ResponseData[] business;

        /// <summary>
        /// Starts as Ok with no rules; RunServerQuery builds instances through new() and then
        /// overwrites both properties.
        /// </summary>
        public BaseResponse()
        {
            Response = new ResponseData()
            {
                Code = CodeConst.ResponseCode.Ok.Code,
                Message = CodeConst.ResponseCode.Ok.Description
            };
            Business = new ResponseData[] { };
        }

        public BaseResponse(ResponseData responseData, ResponseData[] businessData = null)
        {
            Response = responseData ?? new ResponseData()
            {
                Code = CodeConst.ResponseCode.Ok.Code,
                Message = CodeConst.ResponseCode.Ok.Description
            };

            Business = businessData ?? new ResponseData[] { };
        }

        /// <summary>
        /// Response data
        /// </summary>
        public ResponseData Response
        {
            get { return response; }
            // A failed run with only business rules passes null here, so it reads back as Ok plus
            // the rules.
            set { response = value ?? new ResponseData() { Code = CodeConst.ResponseCode.Ok.Code, Message = CodeConst.ResponseCode.Ok.Description }; }
        }

        /// <summary>
        /// Business validation
        /// </summary>
        public ResponseData[] Business
        {
            get { return business; }
            set { business = value ?? new ResponseData[] { }; }
        }
    }
}
