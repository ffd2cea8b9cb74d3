/* Standard BSW code, ignored by the import. */
void Std_Init(void) {}
