/*
 * Defines two plain shapes. NSELogin holds member, loginId, currentTime, token and status as
 * strings, and AbilityObject pairs an action with a subject.
 */
namespace Boss.Service.Model.Entities
{
	public class NSELogin
	{
		public string member { get; set; }
		public string loginId { get; set; }
		public string currentTime { get; set; }
		public string token { get; set; }
		public string status { get; set; }
    }
    public class AbilityObject
    {
        public string action { get; set; }
        public string subject { get; set; }
    }
}
