public delegate void deliContainer();
