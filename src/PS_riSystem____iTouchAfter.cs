// A PartMethod that gets the touch report after the contact.
public interface PS_riSystem____iTouchAfter
{
	void TouchAfter(object _report);
}
