/// <summary>
/// What runs once a grown-up has passed the parental gate.
/// </summary>
public delegate void parental_gates_callback();
