/// <summary>
/// Tab page lifecycle with init, dispose and a creation check, plus a title and an English title.
/// </summary>
public interface ITabbed
{
	void init();

	void dispose();

	bool isCreated();

	string getTitle();

	string getEnglishTitle();
}
